/*
 * Platform dialogs and short notices: popups with one or two buttons, a text input popup, toasts,
 * snackbars, and checkbox or radio lists with save and cancel callbacks.
 */
using System;
using Lansaria.Models;
using System.Collections.Generic;

namespace Lansaria.Services
{
    public interface IPopupService
    {
        /// <summary>
        /// Text tied to the input popup, which can be read or written; ShowInputPopup also takes an
        /// initial inputText that defaults to empty.
        /// </summary>
        string InputText { get; set; }
        /// <summary>
        /// Only the first button is required; the second button text and action default to null,
        /// and the popup is cancelable unless told otherwise.
        /// </summary>
        void ShowPopup(string title, string content, string firstButtonText, Action firstButtonAction, string secondButtonText = null, Action secondButtonAction = null,
            bool isCancelable = true);
        void ShowInputPopup(string title, string hint, string buttonText, Action buttonAction, string inputText = "");
        void ShowToast(string message, bool isLongToastLength = false);
        void ShowSnackBar(object view, string message, int length, string actionText = "", Action action = null);
        void ShowCheckBoxPopup(string title, List<CheckBoxModel> items, Action actionSave, Action actionCancel);
        void ShowRadioGroupPopup(string title, List<RadioModel> items, Action actionSave, Action actionCancel);
    }
}
