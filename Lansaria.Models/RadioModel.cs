using MvvmCross.ViewModels;

namespace Lansaria.Models;

public class RadioModel : MvxViewModel
{
    /// <summary>
    /// Backing field raised through SetProperty so bound radio buttons refresh on change.
    /// </summary>
    private bool _isSelected;
    
    public string Name { get; set; }
    public int Value { get; set; }
    
    public RadioModel(string name, int value, bool isSelected = false)
    {
        this.Name = name;
        this.Value = value;
        
        this.IsSelected = isSelected;
    }
    
    public bool IsSelected
    {
        get => this._isSelected;
        set => this.SetProperty(ref this._isSelected, value);
    }

    /// <summary>
    /// Lists and pickers show the Name.
    /// </summary>
    public override string ToString()
    {
        return this.Name;
    }
}
