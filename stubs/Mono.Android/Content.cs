// Stand-in for Android.Content, Android.Content.Res, Android.Util and the framework's Android.Resource
// of Mono.Android: intents, the assets and resources that the device reads from the app's package
// (here, the app's output folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.Content.Res;

namespace Android
{
    /// <summary>The framework's own resources that the app names.</summary>
    public static class Resource
    {
        public static class Layout
        {
            public const int SimpleSpinnerItem = 17367048;
        }
    }
}

namespace Android.Util
{
    public enum ComplexUnitType
    {
        Px, Dip, Sp, Pt, In, Mm
    }
}

namespace Android.Content
{
    public abstract class Context
    {
        public AssetManager Assets { get; } = new AssetManager();
    }

    public class Intent
    {
        readonly Dictionary<string, string> extras = new Dictionary<string, string>();

        internal Type ActivityType { get; private set; }

        public Intent SetClass(Context packageContext, Type type)
        {
            ActivityType = type;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            extras[name] = value;
            return this;
        }

        public string GetStringExtra(string name) => extras.TryGetValue(name, out string value) ? value : null;
    }
}

namespace Android.Content.Res
{
    public class AssetManager
    {
        public Stream Open(string fileName) => File.OpenRead(ResourceTable.File("Assets", fileName));
    }

    /// <summary>The app's Resource class (its R), and its files in the output folder.</summary>
    static class ResourceTable
    {
        static Type resource;

        /// <summary>Takes the Resource class of the app whose activity is starting.</summary>
        internal static Assembly App
        {
            set => resource = value.GetTypes().First(t => t.Name == "Resource" && t.DeclaringType == null);
        }

        static FieldInfo[] Fields(string kind) => resource.GetNestedType(kind).GetFields();

        internal static string Name(string kind, int id) =>
            Fields(kind).FirstOrDefault(f => (int)f.GetRawConstantValue() == id)?.Name
            ?? throw new ArgumentException("No " + kind + " resource " + id);

        internal static int Id(string kind, string name) =>
            (int)(Fields(kind).FirstOrDefault(f => f.Name == name)
                  ?? throw new ArgumentException("No " + kind + " resource " + name)).GetRawConstantValue();

        internal static string File(params string[] path) =>
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.Combine(path));
    }
}
