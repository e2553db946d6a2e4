/*
 * Maps settings list items to one of two row layouts, with ItemTemplateId as the fallback for any
 * other item.
 */
using Lansaria.Models;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;

namespace Lansaria.Droid;

public class SettingSelector : IMvxTemplateSelector
{
    #region Public Properties

    public int ItemTemplateId { get; set; }
    #endregion

    #region Public Methods and Operators

    public int GetItemViewType(
        object item)
    {
        // The header type is tested first, so a header gives 1 even if it would also match
        // SettingsButtonModel.
        if (item is SettingsButtonModel.SettingsHeaderModel)
        {
            return 1;
        }

        if (item is SettingsButtonModel)
        {
            return 2;
        }

        return -1;
    }

    public int GetItemLayoutId(
        int viewType)
    {
        if (viewType == 1)
        {
            return Resource.Layout.item_settings_header;
        }

        if (viewType == 2)
        {
            return Resource.Layout.item_settings_button;
        }

        // Any unknown view type, including the -1 returned for unmatched items, falls back to
        // ItemTemplateId.
        return ItemTemplateId;
    }

    #endregion
}
