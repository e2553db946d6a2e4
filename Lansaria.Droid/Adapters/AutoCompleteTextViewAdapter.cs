/*
 * Supplies an auto-complete text view with a fixed array of items and never narrows that array by
 * the typed text. The nested filter returns the whole array for every query, and publishing its
 * results only asks the view to refresh. Each folder row is inflated fresh, and any recycled view
 * is ignored.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Lansaria.Droid.Common;
using Lansaria.Droid.Converters;
using Lansaria.Models;
using System;

namespace Lansaria.Droid.Adapters;

public class AutoCompleteTextViewAdapter<T> : BaseAdapter, IFilterable
{
    private class NoFilter : Filter
    {
        private readonly AutoCompleteTextViewAdapter<T> _customAdapter;

        public NoFilter(AutoCompleteTextViewAdapter<T> customAdapter)
        {
            _customAdapter = customAdapter;
        }

        /// <summary>
        /// The constraint is ignored: whatever is typed, the result wraps all items, so Count
        /// always equals the array length.
        /// </summary>
        protected override FilterResults PerformFiltering(ICharSequence constraint)
        {
            return new FilterResults
            {
                Values = new JavaObject<T[]>(_customAdapter._items),
                Count = _customAdapter._items.Length
            };
        }

        protected override void PublishResults(ICharSequence constraint, FilterResults results)
        {
            _customAdapter.NotifyDataSetChanged();
        }
    }

    public readonly T[] _items;

    private readonly LayoutInflater inflater;

    public readonly StringToIntValueConverter _stringToIntValueConverter = new StringToIntValueConverter();

    public override int Count => _items.Length;

    public Filter Filter { get; }

    public AutoCompleteTextViewAdapter(Context? context, T[] items)
    {
        _items = items;
        inflater = LayoutInflater.From(context);
        // Created once here and exposed through Filter, so the view reuses the same filter bound
        // to this adapter's items.
        Filter = new NoFilter(this);
    }

    public override Java.Lang.Object GetItem(int position)
    {
        return new JavaObject<T>(_items[position]);
    }

    public override long GetItemId(int position)
    {
        // Every row reports id 0, so ids cannot tell items apart.
        return 0L;
    }

    public override View GetView(int position, View convertView, ViewGroup parent)
    {
        if (_items[position] is FolderModel folderModel)
        {
            View view = inflater.Inflate(Resource.Layout.GenericItemList_Spinner_Dropdown, null);
            // Folders whose Id is the empty Guid have the info image hidden; all others keep it as
            // the layout defines it.
            if (folderModel.Id == Guid.Empty)
            {
                view.FindViewById<ImageView>(Resource.Id.ImgDefaltInfo).Visibility = ViewStates.Gone;
            }

            view.FindViewById<TextView>(Resource.Id.TxtName).Text = folderModel.Name;

            return view;
        }

        return null!;
    }
}
