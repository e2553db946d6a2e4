using System;
using System.Threading.Tasks;
using static Lansaria.Models.Enums;
using MvvmCross.ViewModels;

namespace Lansaria.Models;

public class SettingsModel : MvxViewModel
{
}

/// <summary>
/// One settings row, either a tappable button with an arrow or a switch.
/// </summary>
public class SettingsButtonModel : SettingsModel
{
    /// <summary>
    /// Header rows share the SettingsModel base so they can sit in the same list as buttons.
    /// </summary>
    public class SettingsHeaderModel : SettingsModel
    {
        public string Title { get; set; }

        public SettingsHeaderModel(string title)
        {
            this.Title = title;
        }
    }
    
    public string Title { get; set; }
    public string Icon { get; set; }
    public Setting Setting { get; set; }
    public bool IsArrowVisible { get; set; }
    public bool IsTextIcon { get; set; }
    public bool IsSwitch { get; set; }

    public SettingsButtonModel(string title, string icon, Setting setting, bool isTextIcon = false)
    {
        this.Title = title;
        this.Icon = icon;
        this.Setting = setting;
        this.IsArrowVisible = true;
        this.IsTextIcon = isTextIcon;
    }

    private bool isActionLock = false;
    
    /// <summary>
    /// Switch form: the arrow stays hidden and toggling runs the check or uncheck action.
    /// </summary>
    public SettingsButtonModel(string title, string icon, Setting setting, bool isChecked, Action checkedAction, Action uncheckedAction, bool isTextIcon = false)
    {
        this.Title = title;
        this.Icon = icon;
        this.Setting = setting;
        this.IsSwitch = true;
       
        // Sets the field directly so that building the row runs neither action.
        this._isChecked = isChecked;
        
        this.CheckAction = checkedAction;
        this.UncheckAction = uncheckedAction;
        this.IsTextIcon = isTextIcon;
    }
    
    public Action CheckAction { get; set; }
    public Action UncheckAction { get; set; }

    private bool _isChecked;

    public bool IsChecked
    {
        get => this._isChecked;
        // While an action is still running, further toggles are ignored and the value is left as
        // it is.
        set
        {
            if (this.isActionLock)
                return;

            this.isActionLock = true;
            
            this.SetProperty(ref this._isChecked, value);

            // The action runs off the UI thread, and the lock is released only after it returns.
            Task.Run(() =>
            {
                if (value)
                    this.CheckAction();
                else
                    this.UncheckAction();
                
                this.isActionLock = false;
            });
        }
    }
}
