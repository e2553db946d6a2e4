/*
 * Each method attaches handlers to, or reads and writes, the events and properties that MvvmCross
 * binding reaches through reflection. Those accessors count as used, so the Xamarin linker keeps
 * them. Preserve(AllMembers = true) keeps these methods alive in turn. What a handler actually
 * does at run time is incidental; only the members it references matter.
 */
using Android.App;
using Android.Widget;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using MvvmCross.Views;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Input;

namespace Lansaria.Droid;

[Android.Runtime.Preserve(AllMembers = true)]
public class LinkerPleaseInclude
{
    #region Public Methods and Operators

    public void Include(
        Button button)
    {
        // Reading and writing Text through the null-coalesce references both the getter and the
        // setter of the property.
        button.Click += (s, e) => { button.Text = button.Text ?? ""; };
    }

    public void Include(
        CheckBox checkBox)
    {
        // Toggling Checked inside the handler references the CheckedChange event together with the
        // Checked getter and setter.
        checkBox.CheckedChange += (sender, args) => { checkBox.Checked = !checkBox.Checked; };
    }

    public void Include(
        Switch @switch)
    {
        @switch.CheckedChange += (sender, args) => { @switch.Checked = !@switch.Checked; };
    }

    public void Include(
        Android.Views.View view)
    {
        view.Click += (s, e) => { view.ContentDescription = view.ContentDescription ?? ""; };
        view.LongClick += (s, e) => { view.ContentDescription = view.ContentDescription ?? ""; };
    }

    public void Include(
        TextView text)
    {
        text.AfterTextChanged += (sender, args) => { text.Text = text.Text ?? ""; };

        text.Hint = text.Hint ?? "";
    }

    public void Include(CheckedTextView text)
    {
        text.AfterTextChanged += (sender, args) => { text.Text = text.Text ?? ""; };

        text.Hint = text.Hint ?? "";
    }

    public void Include(
        CompoundButton cb)
    {
        cb.CheckedChange += (sender, args) => { cb.Checked = !cb.Checked; };
    }

    public void Include(
        SeekBar sb)
    {
        // The int cast and the increment are there only to touch the Progress getter and setter.
        sb.ProgressChanged += (sender, args) => { sb.Progress = (int)sb.Progress + 1; };
    }

    public void Include(
        RadioGroup radioGroup)
    {
        radioGroup.CheckedChange += (sender, args) => { radioGroup.Check(args.CheckedId); };
    }

    public void Include(
        RadioButton radioButton)
    {
        radioButton.CheckedChange += (sender, args) => { radioButton.Checked = args.IsChecked; };
    }

    public void Include(
        RatingBar ratingBar)
    {
        ratingBar.RatingBarChange += (sender, args) => { ratingBar.Rating = 0 + ratingBar.Rating; };
    }

    public void Include(
        Activity act)
    {
        act.Title = act.Title ?? "";
    }

    public void Include(
        INotifyCollectionChanged changed)
    {
        changed.CollectionChanged += (s, e) =>
        {
            // The interpolated string reads every NotifyCollectionChangedEventArgs member that
            // collection bindings use. Discarding it still keeps the getters referenced.
            _ = $"{e.Action} {e.NewItems} {e.NewStartingIndex} {e.OldItems} {e.OldStartingIndex}";
        };
    }

    public void Include(
        ICommand command)
    {
        command.CanExecuteChanged += (s, e) =>
        {
            // Calling CanExecute and Execute keeps both ICommand members, which command bindings
            // invoke by reflection.
            if (command.CanExecute(null))
            {
                command.Execute(null);
            }
        };
    }

    public void Include(
        MvxPropertyInjector injector)
    {
        // Assigning the parameter keeps the parameterless constructor, which the IoC container can
        // call when it resolves the injector.
        injector = new MvxPropertyInjector();
    }

    public void Include(
        INotifyPropertyChanged changed)
    {
        changed.PropertyChanged += (sender, e) =>
        {
            {
                var name = e.PropertyName;
            }
        };
    }

    public void Include(
        MvxTaskBasedBindingContext context)
    {
        context.Dispose();
        // Constructing a fresh context keeps the parameterless constructor alongside Dispose.
        new MvxTaskBasedBindingContext().Dispose();
    }

    public void Include(
        MvxNavigationService service,
        IMvxViewModelLoader loader,
        IMvxViewDispatcher viewDispatcher)
    {
        // The constructor call keeps the MvxNavigationService constructor that the IoC container
        // resolves.
        service = new MvxNavigationService(
            null,
            viewDispatcher,
            Mvx.IoCProvider);
    }

    public void Include(ConsoleColor color)
    {
        Console.Write("");
        Console.WriteLine("");
        // The sequence keeps the Write, WriteLine and ForegroundColor accessors on Console.
        color = Console.ForegroundColor;
        Console.ForegroundColor = ConsoleColor.Red;
        Console.ForegroundColor = ConsoleColor.Yellow;
        Console.ForegroundColor = ConsoleColor.Magenta;
        Console.ForegroundColor = ConsoleColor.White;
        Console.ForegroundColor = ConsoleColor.Gray;
        Console.ForegroundColor = ConsoleColor.DarkGray;
    }

    #endregion
}
