/*
 * Builds the settings menu once, as a mix of section headers and buttons, and turns a tapped
 * button into an action: a store page, a version popup, a mail draft, a web page, a purchase
 * restore or navigation to another screen. Each button carries a Setting value, and the command
 * switches on that value. Night mode and sounds change through the on and off callbacks given to
 * their buttons instead of through the command. The night mode callbacks go through IsNightMode,
 * which stores the choice in SettingsService and then raises RestartAppEvent.
 */
using Lansaria.Models;
using static Lansaria.Models.Enums;
using Lansaria.Services;
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using System;
using System.Collections.Generic;

namespace Lansaria.Core.ViewModel
{
    /// <summary>
    /// Builds the settings menu and carries out the action for each selected menu item.
    /// </summary>
    public class SettingsViewModel : BaseViewModel
    {
        public SettingsViewModel(ILoggerFactory logProvider, IMvxNavigationService navigationService)
            : base(logProvider, navigationService)
        {
        }

        IMvxAsyncCommand<SettingsModel> _selectMenuItemCommand;
        /// <summary>
        /// Created on first read and reused, so the view always binds to the same command instance.
        /// Navigation and the restore call are awaited, so the command counts as running until they
        /// finish.
        /// </summary>
        public IMvxAsyncCommand<SettingsModel> SelectMenuItemCommand =>
            this._selectMenuItemCommand ?? (this._selectMenuItemCommand = new MvxAsyncCommand<SettingsModel>(async (menuItem) =>
                {
                    // Only button items carry an action. Headers and other models are ignored.
                    if (menuItem is SettingsButtonModel button)
                    {
                        // A Setting that has no matching case falls to default and does nothing.
                        switch (button.Setting)
                        {
                            case Setting.RateApp:
                                this.logger.LogTrace("RateApp");
                                this.helperService.ShowMarket();
                                break;
                            case Setting.About:
                                // The leading line break puts an empty line before the version
                                // text. The OK callback is empty, so closing the popup only
                                // dismisses it.
                                this.popupService.ShowPopup("Lansaria", $"\r\nWersja aplikacji: {this.helperService.VersionName}", "OK", () =>
                                {
                                });
                                break;
                            case Setting.RemoveAds:
                                await this.NavigationService.Navigate<ProViewModel>();
                                break;
                            case Setting.PrivacyPolicy:
                                await this.NavigationService.Navigate<BrowserViewModel>();
                                break;
                            case Setting.TtsInfo:
                                await this.NavigationService.Navigate<TtsInfoViewModel>();
                                break;
                            case Setting.Contact:
                                this.logger.LogTrace("Contact");
                                this.helperService.SendMail("contact@mail.example", "LANSARIA");
                                break;
                            case Setting.RestorePurchase:
                                // Awaited, so a second tap during the restore is handled by the
                                // same running command rather than in parallel with it.
                                await RestorePurchase();
                                break;
                            // Night mode and sounds change through the on and off callbacks of
                            // their menu items, so selecting them does nothing here.
                            case Setting.Sound:
                                break;
                            case Setting.NightMode:
                                break;
                            case Setting.FacebookGroup:
                                helperService.ShowWebsite("https://www.facebook.com/groups/000000000000000");
                                break;
                            default:
                                break;
                        }
                    }
                }));

        #region menu items

        List<SettingsModel> _menuItems;

        public List<SettingsModel> MenuItems
        {
            get
            {
                if (this._menuItems == null)
                {
                    // Built once, on first read. The PRO entries depend on IsPro at that moment,
                    // so they stay on screen after an upgrade until a new view model is created.
                    this._menuItems = new List<SettingsModel>()
                    {
                        new SettingsButtonModel.SettingsHeaderModel("Aplikacja"),
                        new SettingsButtonModel("Tryb nocny", "ic_moon", Setting.NightMode, SettingsService.IsNightMode, () => this.IsNightMode = true, () => this.IsNightMode = false, false),
                        new SettingsButtonModel("Dźwięki w aplikacji", "{fa_volume_up}", Setting.Sound, SettingsService.IsSoundsEnabled, () => SettingsService.IsSoundsEnabled = true, () => SettingsService.IsSoundsEnabled = false, true),
                        new SettingsButtonModel("Instalacja lektora", "{fa_microphone}", Setting.TtsInfo, true),
                        new SettingsButtonModel("O aplikacji", "{fa_info}", Setting.About, true),
                    };

                    // Upgrade and restore purchase are shown only to users who are not PRO.
                    if (!SettingsService.IsPro)
                    {
                        // The header is added before its two buttons, so the PRO entries appear as
                        // one section under it.
                        this._menuItems.Add(new SettingsButtonModel.SettingsHeaderModel("Lansaria PRO"));
                        this._menuItems.Add(new SettingsButtonModel("Odblokuj PRO", "ic_star", Setting.RemoveAds, false));
                        this._menuItems.Add(new SettingsButtonModel("Odnów zakup", "ic_restore", Setting.RestorePurchase, false));
                    }

                    // These sections are added for every user, after the PRO section when it is
                    // present. The final order is Aplikacja, then PRO if shown, then Inne and
                    // Kontakt.
                    this._menuItems.Add(new SettingsButtonModel.SettingsHeaderModel("Inne"));
                    this._menuItems.Add(new SettingsButtonModel("Polityka Prywatności", "{fa_lock}", Setting.PrivacyPolicy, true));
                    this._menuItems.Add(new SettingsButtonModel.SettingsHeaderModel("Kontakt"));
                    this._menuItems.Add(new SettingsButtonModel("Grupa na Facebooku", "ic_fb", Setting.FacebookGroup, false));
                    this._menuItems.Add(new SettingsButtonModel("Kontakt", "{fa_envelope}", Setting.Contact, true));
                }

                // Later reads return this same list without rebuilding it, so a bound view keeps
                // the same items.
                return this._menuItems;
            }
        }
        #endregion



        public bool IsNightMode
        {
            // Reads straight from SettingsService, so the property and the stored setting cannot
            // disagree.
            get => SettingsService.IsNightMode;
            set
            {
                // The value is stored before the event is raised, so a restart started by a
                // handler of that event already sees the new theme.
                SettingsService.IsNightMode = value;

                // A theme change needs the app to restart, so every assignment, even of the same
                // value, raises RestartAppEvent.
                this.RestartAppEvent?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
