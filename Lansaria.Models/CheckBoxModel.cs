namespace Lansaria.Models;

/// <summary>
/// A checkbox row whose selection maps to an integer enum value.
/// </summary>
public class CheckBoxModel(string name, int enumValue, bool isChecked = false)
{
    public string Name { get; set; } = name;
    public int EnumValue { get; set; } = enumValue;
    public bool IsChecked { get; set; } = isChecked;
}
