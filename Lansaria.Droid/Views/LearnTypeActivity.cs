/*
 * Screen for one learning set, with a toolbar named after the set, a favorite toggle in the menu,
 * and the microphone permission check that guards entry to speech learning. When the view model
 * raises CheckPermissionEvent, the handler either runs ShowSpeechLearnCommand at once or requests
 * RECORD_AUDIO. The answer arrives in OnRequestPermissionsResult. That method runs the same
 * command when the permission is granted. It offers the app settings page when the permission is
 * denied and Android will show no rationale.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using CheeseBind;
using Google.Android.Material.FloatingActionButton;
using Java.Util;
using Lansaria.Core.ViewModel;
using Lansaria.Droid.Common;
using Microsoft.Extensions.Logging;
using MvvmCross.Binding.Bindings;
using System;

namespace Lansaria.Droid.Views
{
    [ActivityAttribute(ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = LaunchMode.SingleTop)]
    public class LearnTypeActivity : BaseActivity<LearnTypeViewModel>, AndroidX.Core.View.IMenuProvider
    {
        protected override int ActivityId => Resource.Layout.activity_learn_type;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetToolbar(ViewModel.Model.Name, true);

            AddMenuProvider(this);
            ViewModel.CheckPermissionEvent += CheckPermissionEvent_Handler;
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Rebuilds the menu on each resume so OnCreateMenu re-reads IsFavorite and the icon
            // tint matches the current state.
            InvalidateOptionsMenu();
        }

        protected override void OnDestroy()
        {
            // Unsubscribes before calling base.OnDestroy, the reverse of BaseActivity's order.
            RemoveMenuProvider(this);
            ViewModel.CheckPermissionEvent -= CheckPermissionEvent_Handler;
            base.OnDestroy();
        }

        public void OnCreateMenu(IMenu menu, MenuInflater inflater)
        {
            try
            {
                inflater.Inflate(Resource.Menu.menu_set, menu);
                // Red for a favorite, gray otherwise; errors are logged and the menu stays
                // untinted.
                AndroidHelper.SetColorFilter(menu.FindItem(Resource.Id.menu_favorite).Icon, ViewModel.Model.Entity.IsFavorite ? Android.Graphics.Color.Red : Android.Graphics.Color.Gray);
            }
            catch (Exception e)
            {
                Android.Util.Log.Error(TAG, e.Message);
            }
        }

        public bool OnMenuItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.menu_favorite)
            {
                ViewModel.UpdateFavoriteState();
                // Read after UpdateFavoriteState, so the tint shows the toggled state.
                AndroidHelper.SetColorFilter(item.Icon, ViewModel.Model.Entity.IsFavorite ? Android.Graphics.Color.Red : Android.Graphics.Color.Gray);                
                return true;
            }

            return false;
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            try
            {
                // Only results for the request made in CheckPermissionEvent_Handler are handled.
                if (requestCode == Core.Constants.VOICE_RECOGNIZER_ID)
                {
                    // permissions and grantResults are parallel arrays; the request here holds one
                    // entry, RECORD_AUDIO.
                    for (int i = 0, z = permissions.Length; i < z; i++)
                    {
                        string permission = permissions[i];

                        if (grantResults[i] == Permission.Denied)
                        {
                            // While Android would still show a rationale, the denial is skipped
                            // with neither a popup nor the command.
                            if (ShouldShowRequestPermissionRationale(permission))
                            {
                                continue;
                            }

                            // Otherwise the user is offered the settings page through
                            // ShowPermissionsSettings, and the loop stops.
                            ViewModel.ShowPopup("Informacja", "Nauka wymowy wymaga przydzielenia uprawnień do nagrywania dźwięku.",
                                "OK", () =>
                                {
                                    ShowPermissionsSettings();
                                },
                                "ANULUJ", () => { },
                                true);
                            break;
                        }

                        // Reached only for a granted entry, which starts speech learning.
                        ViewModel.ShowSpeechLearnCommand.Execute();
                    }
                }
            }
            catch(Exception exc)
            {
                // Any exception shows a short toast through the view model and is logged.
                ViewModel.ShowToast("Błąd", false);
                ViewModel.logger.LogError(exc, "");
            }
        }

        #region Event Handlers
        void CheckPermissionEvent_Handler(object sender, EventArgs e)
        {
            // When the permission is already granted the request is skipped; otherwise the command
            // waits for OnRequestPermissionsResult.
            if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.RecordAudio) != (int)Permission.Granted)
            {
                ActivityCompat.RequestPermissions(this, new[] { Android.Manifest.Permission.RecordAudio }, Core.Constants.VOICE_RECOGNIZER_ID);
                return;
            }

            ViewModel.ShowSpeechLearnCommand.Execute();
        }        

        #endregion
    }
}
