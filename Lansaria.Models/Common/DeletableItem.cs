/*
 * A view-model base whose delete command publishes a DeleteItemMessage carrying this item and its
 * id through the injected messenger, so any subscriber can do the removal.
 */
using System;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;

namespace Lansaria.Models.Common
{
    public class DeletableItem : MvxViewModel
    {
        readonly Guid _id;
        protected readonly IMvxMessenger _messenger;
        IMvxCommand _deleteCommand;

        public DeletableItem(Guid id, IMvxMessenger messenger)
        {
            _id = id;
            _messenger = messenger;
        }

        public IMvxCommand DeleteCommand
        {
            get
            {
                // Built on first access and cached, so later reads return the same command
                // instance.
                return _deleteCommand
                    ?? (_deleteCommand = new MvxCommand(() =>
                {
                    _messenger.Publish(new DeleteItemMessage(this, _id));
                }));
            }
        }
    }
}
