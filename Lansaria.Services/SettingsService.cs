/*
 * Keeps app preferences and state flags in the cross-platform settings plugin, exposed as static
 * properties. Each getter reads the value under a fixed key with a fixed default, and each setter
 * writes it back at once, so nothing is cached and no save step is needed. Renaming a key leaves
 * values stored under the old key unreachable, and the property falls back to its default.
 */
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lansaria.Services
{
    public static class SettingsService
    {
        /// <summary>
        /// Storage keys must stay unique and unchanged, because stored values are found only by
        /// key.
        /// </summary>
        static readonly string IS_PRIVACY_CONFIRMED = "cf18c09224b4";
        static readonly string IS_NIGHT_MODE = "52f4dca11fc7";
        static readonly string IS_SOUNDS_ENABLED = "dfdbfb5f22de";
        static readonly string CURRENT_VERSION = "05a9f12f5d4a";

        static readonly string LAST_INTERSTITIAL_AD_DISPLAY_DATE = "d8dc75570812";
        static readonly string NPA = "6655bb367537";
        static readonly string IS_CONSENT_GRANTED = "38dca0040dxx";
        static readonly string IS_PRO = "347717da33ff";
        static readonly string APP_RUN_COUNT = "9b5d3a956634";
        static readonly string IS_PURCHASE_VALIDATED = "0ba714984f4a";

        static readonly string REFUNDED_ORDERS = "9e4a8f7d284f";

        /// <summary>
        /// Resolved on every access, not held in a field.
        /// </summary>
        static ISettings AppSettings => CrossSettings.Current;

        public static bool IsPurchaseValidated
        {
            get => AppSettings.GetValueOrDefault(IS_PURCHASE_VALIDATED, defaultValue: false);
            set => AppSettings.AddOrUpdateValue(IS_PURCHASE_VALIDATED, value);
        }

        public static bool IsPrivacyConfirmed
        {
            get => AppSettings.GetValueOrDefault(IS_PRIVACY_CONFIRMED, defaultValue: false);
            set => AppSettings.AddOrUpdateValue(IS_PRIVACY_CONFIRMED, value);
        }

        public static bool IsNightMode
        {
            get => AppSettings.GetValueOrDefault(IS_NIGHT_MODE, defaultValue: false);
            set => AppSettings.AddOrUpdateValue(IS_NIGHT_MODE, value);
        }

        public static bool IsSoundsEnabled
        {
            // Sounds are on by default, while the other boolean flags default to false.
            get => AppSettings.GetValueOrDefault(IS_SOUNDS_ENABLED, defaultValue: true);
            set => AppSettings.AddOrUpdateValue(IS_SOUNDS_ENABLED, value);
        }

		public static bool IsPro
        {
            get => AppSettings.GetValueOrDefault(IS_PRO, defaultValue: false);
            set => AppSettings.AddOrUpdateValue(IS_PRO, value);
        }

        public static bool IsConsentGranted
        {
            get => AppSettings.GetValueOrDefault(IS_CONSENT_GRANTED, defaultValue: false);
            set => AppSettings.AddOrUpdateValue(IS_CONSENT_GRANTED, value);
        }

        public static long AppRunCount
        {
            // Stored as a long and reads 0 until first written.
            get => AppSettings.GetValueOrDefault(APP_RUN_COUNT, defaultValue: 0L);
            set => AppSettings.AddOrUpdateValue(APP_RUN_COUNT, value);
        }

        public static int CurrentVersion
        {
            // Reads 0 until a version number is first written.
            get => AppSettings.GetValueOrDefault(CURRENT_VERSION, defaultValue: 0);
            set => AppSettings.AddOrUpdateValue(CURRENT_VERSION, value);
        }

        public static string Npa
        {
            // Returns the string "1" until a value is written.
            get => AppSettings.GetValueOrDefault(NPA, "1");
            set => AppSettings.AddOrUpdateValue(NPA, value);
        }

        public static DateTime LastInterstitialAdDisplayDate
        {
            // Reads DateTime.MinValue until first written, so any elapsed-time comparison against
            // it sees a very large gap.
            get => AppSettings.GetValueOrDefault(LAST_INTERSTITIAL_AD_DISPLAY_DATE, DateTime.MinValue);
            set => AppSettings.AddOrUpdateValue(LAST_INTERSTITIAL_AD_DISPLAY_DATE, value);
        }

        public static List<string> RefundedOrders
        {
            // Stored as a JSON array string; a missing key yields "[]", which deserializes to an
            // empty list. Each get builds a new list, so changes to the returned list are not
            // stored until the list is assigned back.
            get => JsonConvert.DeserializeObject<List<string>>(AppSettings.GetValueOrDefault(REFUNDED_ORDERS, "[]"));
            // Serializes the whole list and replaces the stored array.
            set => AppSettings.AddOrUpdateValue(REFUNDED_ORDERS, JsonConvert.SerializeObject(value));
        }
    }
}
