// Stand-in for OpenNETCF.Extensions (and SDF's Enum2, CultureInfoHelper), written from the callers in this tree.
// The extension classes live in namespace System, which the callers import.
using System;
using System.Globalization;

namespace OpenNETCF
{
    public class GenericEventArgs<T> : EventArgs
    {
        public GenericEventArgs(T value) { Value = value; }
        public T Value { get; set; }
    }

    public static class Enum2
    {
        public static string[] GetNames(Type enumType) { return Enum.GetNames(enumType); }
    }
}

namespace OpenNETCF.Extensions
{
    // 14 files import this namespace; its types live in OpenNETCF and System. This keeps the using valid.
    static class NamespaceMarker { }
}

namespace OpenNETCF.Globalization
{
    public static class CultureInfoHelper
    {
        public static CultureInfo[] GetCultures() { return CultureInfo.GetCultures(CultureTypes.SpecificCultures); }
    }
}

namespace System
{
    public static class EventHandlerExtensions
    {
        public static void Fire(this EventHandler h, object sender, EventArgs args)
        {
            if (h != null) h(sender, args);
        }

        public static void Fire<T>(this EventHandler<T> h, object sender, T args)
        {
            if (h != null) h(sender, args);
        }
    }

    public static class StringExtensions
    {
        public static bool IsNullOrEmpty(this string s) { return string.IsNullOrEmpty(s); }
    }

    public static class TypeExtensions
    {
        public static bool Implements<TInterface>(this Type baseType) { return typeof(TInterface).IsAssignableFrom(baseType); }
    }

    public abstract class DisposableBase : IDisposable
    {
        bool m_disposed;

        protected virtual void ReleaseManagedResources() { }

        public void Dispose()
        {
            if (m_disposed) return;
            m_disposed = true;
            ReleaseManagedResources();
        }
    }
}
