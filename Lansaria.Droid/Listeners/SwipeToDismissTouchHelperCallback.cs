/*
 * Lets a RecyclerView row be swiped left or right to run its item's delete command; the zero drag
 * flags turn off reordering by drag.
 */
using System;
using AndroidX.RecyclerView.Widget;
using Lansaria.Models.Common;
using MvvmCross.DroidX.RecyclerView;
using Java.Lang;
using Android.Runtime;

namespace Lansaria.Droid.Listeners
{
    public class SwipeToDismissTouchHelperCallback : ItemTouchHelper.SimpleCallback
    {
        /// <summary>
        /// Used by the Java binding runtime when it wraps an existing Java object.
        /// </summary>
        public SwipeToDismissTouchHelperCallback(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public SwipeToDismissTouchHelperCallback() : base(0, AndroidX.RecyclerView.Widget.ItemTouchHelper.Left | AndroidX.RecyclerView.Widget.ItemTouchHelper.Right)
        {
        }

        public override bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target)
        {
            return false;
        }

        public override void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction)
        {
            // The row's bound DataContext must be a DeletableItem, or the cast throws. Nothing
            // here removes the row from the adapter.
            var item = (DeletableItem)((MvxRecyclerViewHolder)viewHolder).DataContext;
            item.DeleteCommand.Execute();
        }
    }
}
