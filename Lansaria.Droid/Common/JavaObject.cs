/*
 * Wraps any .NET value in a Java.Lang.Object so it can pass through Android APIs that take Java
 * objects; Value returns it.
 */
using System;
using Android.Runtime;

namespace Lansaria.Droid.Common
{
    public class JavaObject<T> : Java.Lang.Object
    {
        public JavaObject(T obj)
        {
            Value = obj;
        }
        public T Value { get; private set; }
    }
}
