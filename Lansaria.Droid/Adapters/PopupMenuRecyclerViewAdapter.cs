/*
 * Shows lists of sets, folders or words in a RecyclerView, where each row has a menu icon that
 * opens a popup menu. The adapter type given at construction decides which item type gets bound
 * and which row views are filled. Row taps and popup menu clicks go to the caller's handlers.
 * Before the popup opens, the row's position is passed to a setter callback, because the menu
 * click listener itself gets no position.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CheeseBind;
using Lansaria.Models;
using static Lansaria.Models.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lansaria.Droid.Adapters
{
    public class PopupMenuRecyclerViewAdapter<T> : RecyclerView.Adapter
    {
        /// <summary>
        /// Binding needs both this value and the item's runtime type to match. Any other pairing
        /// leaves the row's views unchanged.
        /// </summary>
        private readonly AndroidAdapterType _adapterType;
        private readonly PopupMenu.IOnMenuItemClickListener _onMenuItemClickListener;
        private readonly int _layoutId;
        private readonly EventHandler<int> _itemClickEventHandler;
        /// <summary>
        /// Called with the row position just before that row's popup is shown. This lets the shared
        /// menu item listener know which row the menu belongs to.
        /// </summary>
        private readonly Action<int> _contextPositionSetter;
        private readonly int _menuId;

        public List<T> Items { get; set; }

        public PopupMenuRecyclerViewAdapter(AndroidAdapterType adapterType, List<T> items, int layoutId, EventHandler<int> itemClickEventHandler, Action<int> contextPositionSetter, int menuId, PopupMenu.IOnMenuItemClickListener onMenuItemClickListener)
        {
            _adapterType = adapterType;
            _layoutId = layoutId;
            _itemClickEventHandler = itemClickEventHandler;
            _contextPositionSetter = contextPositionSetter;
            _menuId = menuId;
            _onMenuItemClickListener = onMenuItemClickListener;
            Items = items;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // attachToRoot is false because the RecyclerView attaches the row view itself.
            var itemView = LayoutInflater.From(parent.Context).Inflate(_layoutId, parent, false);
            return new PopupMenuViewHolder(itemView, _itemClickEventHandler, _contextPositionSetter, _menuId, _onMenuItemClickListener);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Which views get set depends on the item's runtime type, checked in order: SetModel,
            // then ManageSetItemModel, then WordModel.
            var viewHolder = holder as PopupMenuViewHolder;
            if (Items[position] is SetModel set)
            {
                if (_adapterType == AndroidAdapterType.FavoriteSets)
                {
                    viewHolder.nameTextView.Text = set.Name;
                    viewHolder.wordsCountTextView.Text = set.WordsCountText;
                }
            }
            else if (Items[position] is ManageSetItemModel folderOrSet)
            {
                if (_adapterType == AndroidAdapterType.ManageFolderSets || _adapterType == AndroidAdapterType.ManageSets)
                {
                    viewHolder.nameTextView.Text = folderOrSet.Name;
                    if (folderOrSet.IsFolder)
                    {
                        viewHolder.wordsCountTextView.Text = folderOrSet.FolderDescription;
                        // A folder with at least one set gets the filled icon, and an empty folder
                        // gets the empty icon.
                        viewHolder.iconImageView.SetImageResource(folderOrSet.FolderSets.Any() ? Resource.Drawable.icon_manage_sets : Resource.Drawable.icon_manage_sets_empty);
                    }
                    else
                    {
                        viewHolder.wordsCountTextView.Text = folderOrSet.SetDescription;
                        viewHolder.iconImageView.SetImageResource(Resource.Drawable.icon_manage_words);
                    }
                }
            }
            else if (Items[position] is WordModel word)
            {
                if (_adapterType == AndroidAdapterType.ManageWords)
                {
                    viewHolder.englishValueTextView.Text = word.EnglishValue;
                    viewHolder.polishValueTextView.Text = word.PolishValue;
                }
            }
        }

        /// <summary>
        /// Replaces the whole list reference and redraws every row, without computing per-item
        /// changes.
        /// </summary>
        public void Update(List<T> items)
        {
            Items = items;
            NotifyDataSetChanged();
        }

        public override int ItemCount => Items.Count;

        /// <summary>
        /// Caches the bound views of one row and sets up its click handling and popup menu once,
        /// when the holder is created.
        /// </summary>
        private class PopupMenuViewHolder : RecyclerView.ViewHolder
        {
            private readonly Action<int> _contextPositionSetter;

            //Popup Menu
            private PopupMenu popup;

            //Bounded Views
            [BindView(Resource.Id.imageViewIcon)]
            public ImageView iconImageView;

            [BindView(Resource.Id.imageViewMenu)]
            public ImageView menuImageView;

            [BindView(Resource.Id.textViewName)]
            public TextView nameTextView;

            [BindView(Resource.Id.textViewWordsCount)]
            public TextView wordsCountTextView;

            [BindView(Resource.Id.textViewEnglishValue)]
            public TextView englishValueTextView;

            [BindView(Resource.Id.textViewPolishValue)]
            public TextView polishValueTextView;

            public PopupMenuViewHolder(View itemView, EventHandler<int> itemClickEventHandler, Action<int> contextPositionSetter, int menuId, PopupMenu.IOnMenuItemClickListener onMenuItemClickListener) : base(itemView)
            {
                _contextPositionSetter = contextPositionSetter;
                // Fills the BindView fields from itemView. This has to happen before menuImageView
                // is used below.
                Cheeseknife.Bind(this, itemView);

                // The HasOnClickListeners check keeps a second handler from being attached.
                // AdapterPosition is read at click time, so the handler reports the row's current
                // position.
                if (!itemView.HasOnClickListeners && itemClickEventHandler != null)
                {
                    itemView.Click += (s, e) => { itemClickEventHandler(this, AdapterPosition); };
                }

                if (!menuImageView.HasOnClickListeners)
                {
                    menuImageView.Click += MenuImageView_Click;
                    // Each holder gets one popup, anchored to its menu icon, with the menu
                    // resource inflated once and the caller's shared listener attached.
                    popup = new PopupMenu(menuImageView.Context, menuImageView, GravityFlags.NoGravity, 0, Resource.Style.PopupMenuOverlapAnchor);
                    popup.SetOnMenuItemClickListener(onMenuItemClickListener);
                    popup.Inflate(menuId);
                }
            }

            /// <summary>
            /// The position is recorded before Show so that it is already set when the user picks a
            /// menu item.
            /// </summary>
            private void MenuImageView_Click(object sender, EventArgs e)
            {
                _contextPositionSetter?.Invoke(AdapterPosition);
                popup.Show();
            }
        }
    }
}
