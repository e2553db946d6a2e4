/*
 * Shows the app's dialogs, the text input prompt, toasts and snackbars on whichever activity is
 * current, posting each through RunOnUiThread so callers may use it from any thread. The three
 * MaterialAlertDialog popups get an OnShowListener that recolors their buttons once they appear.
 * Every path checks IsFinishing before showing, so nothing is attached to a closing activity.
 * Results come back through callbacks, or through InputText for the input prompt. Most failures
 * are logged to the ILogger.
 */
using Android.Content;
using Google.Android.Material.Dialog;
using Google.Android.Material.Snackbar;
using AndroidX.AppCompat.App;
using Android.App;
using Android.Views;
using Android.Widget;
using Google.Android.Material.TextField;
using Microsoft.Maui.ApplicationModel;
using Lansaria.Services;
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using AndroidX.Core.Content;
using Lansaria.Models;
using System.Linq;
using Android.Views.InputMethods;
using Color = Android.Graphics.Color;
using AndroidX.Core.Text.Util;
using Android.Text;
using Android.OS;
using Android.Content.Res;

namespace Lansaria.Droid.Services
{
    public class PopupService : IPopupService
    {
        private readonly ILogger _logger;
        /// <summary>
        /// Shared by all input prompts: it holds the last confirmed text and keeps it until the
        /// next confirm.
        /// </summary>
        public string InputText { get; set; }
        /// <summary>
        /// The most recent toast, kept so that the next ShowToast can cancel it first.
        /// </summary>
        private Toast toast;

        public PopupService()
        {
            var loggerFactory = MvvmCross.Mvx.IoCProvider.Resolve<ILoggerFactory>();
            _logger = loggerFactory.CreateLogger(GetType().Name);
        }

        public void ShowPopup(string title, string content, string firstButtonText, Action firstButtonAction, string secondButtonText, Action secondButtonAction, bool isCancelable = true)
        {
            var context = Platform.CurrentActivity;
            context.RunOnUiThread(() =>
            {
                try
                {
                    // Button labels are uppercased. A null first label throws here and is caught
                    // and logged, so no dialog appears.
                    var builder = new MaterialAlertDialogBuilder(context, Resource.Style.MaterialAlertDialog_App)
                        .SetTitle(title)
                        .SetMessage(content)
                        .SetPositiveButton(firstButtonText.ToUpper(), (s, e) => { firstButtonAction(); })
                        .SetCancelable(isCancelable);

                    // The second button appears only when both its text and its action are given;
                    // null for either gives a one-button dialog.
                    if (!string.IsNullOrEmpty(secondButtonText) && secondButtonAction is not null)
                    {
                        builder.SetNegativeButton(secondButtonText.ToUpper(), (s, e) => { secondButtonAction(); });
                    }

                    var alert = builder.Create();
                    // GetButton returns null until the dialog is shown, so the listener recolors
                    // the buttons on show.
                    alert.SetOnShowListener(new OnShowListener(alert, _logger));
                    // The dialog is skipped silently when the activity is finishing, since its
                    // window is going away.
                    if (!context.IsFinishing)
                    {
                        alert.Show();
                    }
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "");
                }
            });
        }

        public void ShowInputPopup(string title, string hint, string buttonText, Action buttonAction, string inputText = "")
        {
            // This try covers only getting the activity and posting the work. The lambda runs
            // later on the UI thread, so exceptions inside it are not caught here.
            try
            {
                var context = Platform.CurrentActivity;
                context.RunOnUiThread(() =>
                {
                    // A plain AppCompat dialog with a custom layout and no OnShowListener; its
                    // buttons are the layout's own TextViews.
                    var inputDialog = new AndroidX.AppCompat.App.AlertDialog.Builder(context).Create();
                    var view = LayoutInflater.From(context).Inflate(Resource.Layout.dialog_edit_text, null);
                    var textHeader = view.FindViewById<TextView>(Resource.Id.textViewHeader);
                    textHeader.Text = title;
                    var textInputLayout = view.FindViewById<TextInputLayout>(Resource.Id.textInputLayout);
                    textInputLayout.Hint = hint;
                    var textInputEditText = view.FindViewById<TextInputEditText>(Resource.Id.textInputEditText);
                    // Prefills the field; by default it is an empty string.
                    textInputEditText.Text = inputText;
                    var actionButton = view.FindViewById<TextView>(Resource.Id.actionButton);
                    actionButton.Text = buttonText;
                    actionButton.Click += (s, a) =>
                    {
                        // Order matters: InputText is updated before buttonAction runs, so the
                        // action reads the typed text through this service.
                        InputText = textInputEditText.Text;
                        buttonAction();
                        // Dismissed, so no window stays attached; cancel uses Cancel.
                        inputDialog.Dismiss();
                    };
                    var cancelButton = view.FindViewById<TextView>(Resource.Id.cancelButton);
                    cancelButton.Visibility = ViewStates.Visible;
                    cancelButton.Text = "ANULUJ";
                    // Cancel closes without touching InputText, so the value from the last confirm
                    // stays.
                    cancelButton.Click += (s, a) => { inputDialog.Cancel(); };
                    inputDialog.SetView(view);
                    if (!context.IsFinishing)
                    {
                        inputDialog.Show();
                    }
                });
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "");
            }
        }

        public void ShowToast(string message, bool isLongDuration = false)
        {
            var context = Platform.CurrentActivity;
            context.RunOnUiThread(() =>
            {
                try
                {
                    // Cancelling the previous toast first makes rapid calls replace the message
                    // instead of queuing one toast after another.
                    toast?.Cancel();
                    toast = Toast.MakeText(context, message, isLongDuration ? ToastLength.Long : ToastLength.Short);
                    if (!context.IsFinishing)
                    {
                        toast.Show();
                    }
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "");
                }
            });
        }

        /// <summary>
        /// The view argument must be an Android View, or the cast throws; length is
        /// passed straight through as the Snackbar duration.
        /// </summary>
        public void ShowSnackBar(object view, string message, int length, string actionText = "", Action action = null)
        {
            // Errors from getting the activity or posting the work are swallowed without logging.
            try
            {
                var context = Platform.CurrentActivity;
                context.RunOnUiThread(() =>
                {
                    var snackbar = Snackbar.Make((View)view, message, length);
                    // The action button and its color are added only when an action is passed;
                    // actionText alone shows nothing.
                    if (action != null)
                    {
                        snackbar.SetAction(actionText, s => { action(); });
                        snackbar.SetActionTextColor((int)Color.White);
                    }
                    snackbar.SetTextColor((int)Color.White);
                    // The background uses the app's pink accent color resource, and the message
                    // text is white.
                    snackbar.View.SetBackgroundColor(new Color(ContextCompat.GetColor(context, Resource.Color.lansaria_pink_accent)));
                    ((TextView)snackbar.View.FindViewById(Resource.Id.snackbar_text)).SetTextColor(Color.White);
                    if (!context.IsFinishing)
                    {
                        snackbar.Show();
                    }
                });
            }
            catch { }
        }

        public void ShowCheckBoxPopup(string title, List<CheckBoxModel> filters, Action actionSave, Action actionCancel)
        {
            var context = Platform.CurrentActivity;
            context.RunOnUiThread(() =>
            {
                try
                {
                    var builder = new MaterialAlertDialogBuilder(context, Resource.Style.MaterialAlertDialog_App).SetTitle(title);
                    // Labels come from each model's Name through GetHtmlText and initial checks
                    // from IsChecked, both in list order. Each tap writes straight into the model
                    // at that index, so the list already holds the changes when OK or the negative
                    // button runs. Cancelling does not restore the earlier states.
                    var alert = builder
                    .SetMultiChoiceItems(filters.Select(x => GetHtmlText(x.Name)).ToArray(), filters.Select(x => x.IsChecked).ToArray(), (s, e) => { filters.ElementAt(e.Which).IsChecked = e.IsChecked; })
                    .SetPositiveButton("OK", (s, e) => { actionSave(); })
                    .SetNegativeButton("ANULUJ", (s, e) => { actionCancel(); })
                    .Create();
                    alert.SetOnShowListener(new OnShowListener(alert, _logger));
                    if (!context.IsFinishing)
                    {
                        alert.Show();
                    }
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "");
                }
            });
        }

        public void ShowRadioGroupPopup(string title, List<RadioModel> items, Action actionSave, Action actionCancel)
        {
            var context = Platform.CurrentActivity;
            context.RunOnUiThread(() =>
            {
                try
                {
                    var builder = new MaterialAlertDialogBuilder(context, Resource.Style.MaterialAlertDialog_App).SetTitle(title);
                    // FindIndex gives -1 when no item is selected, and the list then opens with
                    // nothing checked. A tap clears every item and then marks the tapped one, so
                    // at most one model has IsSelected set. For example, tapping index 2 while
                    // index 0 was selected leaves only items[2] selected. As with the checkboxes,
                    // this happens before OK or cancel.
                    var alert = builder
                    .SetSingleChoiceItems(items.Select(x => GetHtmlText(x.Name)).ToArray(), items.FindIndex(x => x.IsSelected), (s, e) =>
                     {
                         for (int i = 0; i < items.Count; i++)
                             items[i].IsSelected = false;
                         items.ElementAt(e.Which).IsSelected = true;
                     })
                    .SetPositiveButton("OK", (s, e) => { actionSave(); })
                    .SetNegativeButton("ANULUJ", (s, e) => { actionCancel(); })
                    .Create();
                    alert.SetOnShowListener(new OnShowListener(alert, _logger));
                    if (!context.IsFinishing)
                    {
                        alert.Show();
                    }
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "");
                }
            });
        }

        /// <summary>
        /// Wraps a label in a white font tag and parses it as HTML, so dialog items render white
        /// and any markup in the name is interpreted: "&lt;b&gt;x&lt;/b&gt;" shows a bold white x.
        /// </summary>
        private ISpanned GetHtmlText(string text)
        {
            // From Android N the overload with an explicit legacy mode is used; earlier versions
            // have only the single-argument parse.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
                return Html.FromHtml("<font color='#ffffff'>" + text + "</font>", FromHtmlOptions.ModeLegacy);
            else
                return Html.FromHtml("<font color='#ffffff'>" + text + "</font>");
        }

        /// <summary>
        /// Once a dialog is shown, colors its positive button purple and its negative button green.
        /// When an EditText is given, it also focuses the field, moves the cursor to the end and
        /// requests the soft keyboard.
        /// </summary>
        private class OnShowListener : Java.Lang.Object, IDialogInterfaceOnShowListener
        {
            private readonly ILogger _logger;
            private readonly AndroidX.AppCompat.App.AlertDialog _alertDialog;
            private readonly EditText _editText;

            public OnShowListener(AndroidX.AppCompat.App.AlertDialog alertDialog, ILogger logger, EditText editText = null)
            {
                _alertDialog = alertDialog;
                _logger = logger;
                _editText = editText;
            }

            public void OnShow(IDialogInterface dialog)
            {
                try
                {
                    var activity = Platform.CurrentActivity;
                    Button positiveButton = _alertDialog.GetButton((int)DialogButtonType.Positive);
                    Button negativeButton = _alertDialog.GetButton((int)DialogButtonType.Negative);
                    InputMethodManager keyboard = (InputMethodManager)activity.GetSystemService(Context.InputMethodService);
                    // A dialog may lack either button, so each is checked for null.
                    if (positiveButton != null)
                    {
                        positiveButton.SetTextColor(ColorStateList.ValueOf(new Color(ContextCompat.GetColor(activity, Resource.Color.lansaria_purple))));
                    }
                    if (negativeButton != null)
                    {
                        negativeButton.SetTextColor(ColorStateList.ValueOf(new Color(ContextCompat.GetColor(activity, Resource.Color.lansaria_green))));
                    }
                    if (_editText != null)
                    {
                        _editText.RequestFocus();
                        // The cursor goes after any prefilled text before the keyboard is
                        // requested.
                        _editText.SetSelection(_editText.Text.Length);
                        keyboard.ShowSoftInput(_editText, ShowFlags.Implicit);
                    }
                }
                catch (Exception ex)
                {
                    // An exception here is only logged; the dialog stays shown with its default
                    // colors.
                    _logger.LogError(ex, "");
                }
            }
        }
    }
}
