// Working replacement of CheeseBind (not served here): Bind sets each [BindView(id)] field from
// FindViewById and joins each [OnClick(id)] method to the view's click; Reset clears the fields.
using System.Reflection;
using Android.App;
using Android.Views;

namespace CheeseBind;

[AttributeUsage(AttributeTargets.Field)]
public class BindViewAttribute(int id) : Attribute
{
    public int Id { get; } = id;
}

[AttributeUsage(AttributeTargets.Method)]
public class OnClickAttribute(int id) : Attribute
{
    public int Id { get; } = id;
}

public static class Cheeseknife
{
    public static void Bind(Activity activity) => Bind(activity, activity.Content);

    public static void Bind(object target, View view)
    {
        for (var type = target.GetType(); type != null; type = type.BaseType)
        {
            foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (field.GetCustomAttribute<BindViewAttribute>() is { } bindView)
                    field.SetValue(target, view.FindViewById(bindView.Id));
            }

            foreach (var method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (method.GetCustomAttribute<OnClickAttribute>() is { } onClick && view.FindViewById(onClick.Id) is { } clicked)
                    clicked.Click += (s, e) => method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { s, e });
            }
        }
    }

    public static void Reset(object target)
    {
        for (var type = target.GetType(); type != null; type = type.BaseType)
        {
            foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(x => x.IsDefined(typeof(BindViewAttribute))))
                field.SetValue(target, null);
        }
    }
}
