/*
 * Binds a list of items into RecyclerView rows inflated from one layout, and gives each row a
 * click handler and a long-press context menu. OnCreateViewHolder builds a ContextMenuViewHolder
 * that binds its views with Cheeseknife, subscribes the click handler and registers itself as the
 * row's context menu listener. OnBindViewHolder then fills that holder from the item at the
 * position, choosing fields by the item's runtime type and the adapter type together. When a
 * context menu opens, the holder inflates the shared menu resource and passes its position to the
 * setter, so menu handlers elsewhere can tell which row was pressed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CheeseBind;
using Lansaria.Models;
using static Lansaria.Models.Enums;

namespace Lansaria.Droid.Adapters
{
    /// <summary>
    /// T is unconstrained, but only three item and adapter type pairs fill a row: SetModel with
    /// FavoriteSets, ManageSetItemModel with ManageFolderSets, and WordModel with ManageWords. Any
    /// other pair writes nothing, so a recycled row keeps the text it showed before.
    /// </summary>
    public class ContextMenuRecyclerViewAdapter<T> : RecyclerView.Adapter
    {
        private readonly AndroidAdapterType _adapterType;
        private readonly int _layoutId;
        private readonly EventHandler<int> _itemClickEventHandler;
        /// <summary>
        /// Called with the row's adapter position each time that row's context menu is created; the
        /// caller keeps the value to know which item a chosen menu entry refers to.
        /// </summary>
        private readonly Action<int> _contextPositionSetter;
        private readonly int _menuId;
        /// <summary>
        /// Read directly by ItemCount and OnBindViewHolder. Assigning it directly skips the redraw
        /// that Update performs, so rows stay stale until the next notification.
        /// </summary>
        public List<T> Items { get; set; }
        public ContextMenuRecyclerViewAdapter(AndroidAdapterType adapterType, List<T> items, int layoutId, EventHandler<int> itemClickEventHandler, Action<int> contextPositionSetter, int menuId)
        {
            _adapterType = adapterType;
            _layoutId = layoutId;
            _itemClickEventHandler = itemClickEventHandler;
            _contextPositionSetter = contextPositionSetter;
            _menuId = menuId;
            Items = items;
        }
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // The parent is passed only so the inflater can apply its layout params; attachToRoot
            // is false because RecyclerView attaches row views itself.
            View view = LayoutInflater.From(parent.Context).Inflate(_layoutId, parent, false);
            return new ContextMenuViewHolder(view, _itemClickEventHandler, _contextPositionSetter, _menuId);
        }
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // The cast always succeeds, because every holder this adapter receives was created by
            // OnCreateViewHolder.
            var viewHolder = holder as ContextMenuViewHolder;
            if (Items[position] is SetModel set)
            {
                switch (_adapterType)
                {
                    case AndroidAdapterType.FavoriteSets:
                        viewHolder.nameTextView.Text = set.Name;
                        viewHolder.wordsCountTextView.Text = set.WordsCountText;
                        break;
                }
            }
            else if (Items[position] is ManageSetItemModel item)
            {
                switch (_adapterType)
                {
                    case AndroidAdapterType.ManageFolderSets:
                        viewHolder.nameTextView.Text = item.Name;
                        // Folder rows show the folder description and icon, and set rows show the
                        // set description and the set icon. Because a recycled holder may have
                        // held the other kind, both branches set the icon.
                        if (item.IsFolder)
                        {
                            viewHolder.wordsCountTextView.Text = item.FolderDescription;
                            // A folder holding at least one set gets folderplusicon, and an empty
                            // folder gets foldericon. FolderSets must not be null, since Any
                            // throws on null.
                            viewHolder.iconImageView.SetImageResource(item.FolderSets.Any() ? Resource.Drawable.folderplusicon : Resource.Drawable.foldericon);
                        }
                        else
                        {
                            viewHolder.wordsCountTextView.Text = item.SetDescription;
                            viewHolder.iconImageView.SetImageResource(Resource.Drawable.setsicon);
                        }
                        break;
                }
            }
            else if (Items[position] is WordModel word)
            {
                switch (_adapterType)
                {
                    // Word rows fill only the English and Polish views; nameTextView and
                    // wordsCountTextView are left untouched.
                    case AndroidAdapterType.ManageWords:
                        viewHolder.englishValueTextView.Text = word.EnglishValue;
                        viewHolder.polishValueTextView.Text = word.PolishValue;
                        break;
                }
            }
        }
        /// <summary>
        /// Replaces the list reference rather than merging it. NotifyDataSetChanged then rebinds
        /// every visible row, with no per-item animations.
        /// </summary>
        public void Update(List<T> items)
        {
            Items = items;
            NotifyDataSetChanged();
        }
        public override int ItemCount => Items.Count;
        /// <summary>
        /// Declares views for set rows and word rows alike; each layout provides the ones its
        /// adapter type writes to.
        /// </summary>
        private class ContextMenuViewHolder : RecyclerView.ViewHolder, View.IOnCreateContextMenuListener
        {
            private readonly Action<int> _contextPositionSetter;
            private readonly int _menuId;

            [BindView(Resource.Id.icon)]
            public ImageView iconImageView;
            [BindView(Resource.Id.text_categoryName)]
            public TextView nameTextView;
            [BindView(Resource.Id.text_wordsCount)]
            public TextView wordsCountTextView;
            [BindView(Resource.Id.text_englishValue)]
            public TextView englishValueTextView;
            [BindView(Resource.Id.text_polishValue)]
            public TextView polishValueTextView;
            public ContextMenuViewHolder(View itemView, EventHandler<int> itemClickEventHandler, Action<int> contextPositionSetter, int menuId) : base(itemView)
            {
                _contextPositionSetter = contextPositionSetter;
                _menuId = menuId;
                Cheeseknife.Bind(this, itemView);
                itemView.SetOnCreateContextMenuListener(this);
                // The click is subscribed only when a handler was given and the row view has no
                // click listener yet. Each holder wraps a newly inflated view, so each view gets
                // at most one subscription. The lambda reads AdapterPosition at click time, not at
                // creation, so it follows later moves; RecyclerView reports NoPosition (-1) for a
                // row already removed.
                if (!itemView.HasOnClickListeners && itemClickEventHandler != null)
                {
                    itemView.Click += (s, e) => itemClickEventHandler?.Invoke(this, AdapterPosition);
                }
            }
            public void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
            {
                MenuInflater menuInflater = new MenuInflater(v.Context);
                menuInflater.Inflate(_menuId, menu);
                // Runs each time the menu is built, after the menu is inflated, so the stored
                // position always matches the most recently long-pressed row.
                _contextPositionSetter?.Invoke(AdapterPosition);
            }
        }
    }
}
