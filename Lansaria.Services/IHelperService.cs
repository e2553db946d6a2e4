/*
 * Platform helpers for the app version name and connectivity state, and for opening the store
 * page, mail, phone dialer, browser and text-to-speech settings.
 */
using Lansaria.Models;
using static Lansaria.Models.Enums;

namespace Lansaria.Services
{
    public interface IHelperService
    {
        string VersionName { get; }
        bool IsConnected { get; }
        void ShowMarket();
        void SendMail(string email, string subject = "");
        void Call(string phoneNumber);
        void ShowWebsite(string url);
        void ShowTextToSpeechSettings();
    }
}
