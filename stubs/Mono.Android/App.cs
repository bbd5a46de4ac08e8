// Stand-in for Android.App and Android.OS of Mono.Android, so the app runs off Android: activities,
// and the device's part, an activity host that starts them, runs their UI-thread work and shows
// what is on the top screen.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Text.Style;
using Android.Views;
using Android.Widget;

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
    }

    public class Activity : Context
    {
        internal View ContentView;
        internal readonly Menu OptionsMenu = new Menu();

        public Intent Intent { get; set; }
        public LayoutInflater LayoutInflater { get; } = new LayoutInflater();

        protected internal virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        /// <summary>
        /// Returns false, where Android's Activity returns true by default; ActivityHost ignores
        /// the result and keeps any items that were added.
        /// </summary>
        public virtual bool OnCreateOptionsMenu(IMenu menu) => false;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        public void SetContentView(int layoutResID) => ContentView = LayoutInflater.Inflate(layoutResID, null, false);
        public View FindViewById(int id) => ContentView?.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;
        public void RunOnUiThread(Action action) => ActivityHost.RunOnUiThread(action);
        /// <summary>
        /// Creates the new activity and runs its OnCreate at once, inside the caller's code,
        /// whereas Android starts it asynchronously after the current callback returns.
        /// </summary>
        public void StartActivity(Intent intent) => ActivityHost.Start(intent);
        public void StartActivity(Type type) => StartActivity(new Intent().SetClass(this, type));
    }

    /// <summary>
    /// The device: a back stack of activities, one UI thread (whichever thread starts activities and
    /// settles the screen), the toasts shown and the links handed to the browser.
    /// </summary>
    public static class ActivityHost
    {
        static readonly List<Activity> stack = new List<Activity>();
        static readonly ConcurrentQueue<Action> uiWork = new ConcurrentQueue<Action>();
        static readonly UiContext uiContext = new UiContext();
        static Thread uiThread;

        public static readonly List<string> Toasts = new List<string>();
        public static readonly List<string> Browsed = new List<string>();

        /// <summary>How many URLs the app is fetching now.</summary>
        internal static int Fetching;

        public static Activity Top => stack.LastOrDefault();

        public static Activity Start(Intent intent)
        {
            BecomeUiThread();
            ResourceTable.App = intent.ActivityType.Assembly;
            Activity activity = (Activity)Activator.CreateInstance(intent.ActivityType);
            activity.Intent = intent;
            stack.Add(activity);
            activity.OnCreate(null);
            activity.OnCreateOptionsMenu(activity.OptionsMenu);
            return activity;
        }

        /// <summary>Closes the top activity; false when none is left.</summary>
        public static bool Back()
        {
            // Drops the top activity without any lifecycle call such as OnDestroy, which Android
            // would make.
            stack.RemoveAt(stack.Count - 1);
            return stack.Count > 0;
        }

        internal static bool OnUiThread => Thread.CurrentThread == uiThread;

        /// <summary>As on Android, only the UI thread may change the views.</summary>
        internal static void CheckThread()
        {
            // Throws InvalidOperationException with the message of Android's
            // CalledFromWrongThreadException, not that exception type.
            if (!OnUiThread)
                throw new InvalidOperationException("Only the original thread that created a view hierarchy can touch its views.");
        }

        public static void RunOnUiThread(Action action)
        {
            if (OnUiThread)
                action();
            else
                uiWork.Enqueue(action);
        }

        internal static void ShowToast(string text)
        {
            lock (Toasts) Toasts.Add(text);
        }

        internal static void Browse(string url)
        {
            lock (Browsed) Browsed.Add(url);
        }

        /// <summary>
        /// Runs the UI thread's work until the top screen has no visible progress bar, no URL is
        /// being fetched and the screen has not changed for half a second, for 15 seconds at the most.
        /// </summary>
        public static void Settle()
        {
            BecomeUiThread();
            Stopwatch clock = Stopwatch.StartNew();
            string last = null;
            TimeSpan since = TimeSpan.Zero;
            while (clock.Elapsed < TimeSpan.FromSeconds(15))
            {
                while (uiWork.TryDequeue(out Action action))
                    action();
                string now = Describe() + Toasts.Count + " " + Fetching;
                if (now != last)
                {
                    last = now;
                    since = clock.Elapsed;
                }
                else if (clock.Elapsed - since >= TimeSpan.FromSeconds(0.5) && Fetching == 0
                         && !Tree(Top.ContentView).Any(v => v is ProgressBar && v.Visibility == ViewStates.Visible))
                    return;
                Thread.Sleep(50);
            }
        }

        /// <summary>The view with that id name on the top screen, or in row N of its list.</summary>
        public static View ViewNamed(string idName, int? row = null)
        {
            View root = row == null ? Top.ContentView : Find<AdapterView>().GetChildAt(row.Value);
            return root.FindViewById(ResourceTable.Id("Id", idName));
        }

        public static T Find<T>() where T : View => Tree(Top.ContentView).OfType<T>().First();

        public static void Tap(int row) => Find<ListView>().PerformItemClick(row);

        public static void Menu(string title) =>
            Top.OnOptionsItemSelected(Top.OptionsMenu.Items.First(item => item.Title == title));

        public static string Describe()
        {
            StringBuilder screen = new StringBuilder("== " + Top.GetType().Name + "\n");
            if (Top.OptionsMenu.Items.Count > 0)
                screen.AppendLine("menu: " + string.Join(" | ", Top.OptionsMenu.Items.Select(item => item.Title)));
            Describe(Top.ContentView, screen, "  ");
            return screen.ToString();
        }

        static void Describe(View view, StringBuilder screen, string indent)
        {
            if (view == null || view.Visibility == ViewStates.Gone)
                return;
            string name = indent + (view.Id == 0 ? view.GetType().Name : ResourceTable.Name("Id", view.Id)) + ": ";
            switch (view)
            {
                case TextView text:
                    screen.Append(name + text.Text.Replace("\n", "\n" + indent + "  "));
                    foreach (var span in text.TextFormatted.Spans)
                    {
                        string part = text.Text.Substring(span.Start, span.End - span.Start);
                        if (span.What is StyleSpan style)
                            screen.Append(" [" + style.Style + ": " + part + "]");
                        else if (span.What is URLSpan link)
                            screen.Append(" [link: " + part + " -> " + link.URL + "]");
                    }
                    screen.AppendLine(" (" + text.TextSize + text.TextSizeUnit + ")");
                    break;
                case ImageView image:
                    screen.AppendLine(name + (image.Drawable ?? (image.Bitmap == null ? "no image" : image.Bitmap.Width + "x" + image.Bitmap.Height)));
                    break;
                case ProgressBar _:
                    screen.AppendLine(name + "in progress");
                    break;
                case AdapterView list:
                    screen.AppendLine(name + (list.Adapter?.Count ?? 0) + " rows");
                    for (int row = 0; row < list.Adapter?.Count; row++)
                    {
                        screen.AppendLine(indent + "  row " + row);
                        Describe(list.GetChildAt(row), screen, indent + "    ");
                    }
                    break;
                case ViewGroup group:
                    foreach (View child in group.Children)
                        Describe(child, screen, indent);
                    break;
            }
        }

        static IEnumerable<View> Tree(View view) =>
            new[] { view }.Concat((view as ViewGroup)?.Children.SelectMany(Tree) ?? Enumerable.Empty<View>());

        static void BecomeUiThread()
        {
            uiThread = Thread.CurrentThread;
            SynchronizationContext.SetSynchronizationContext(uiContext);
        }

        /// <summary>Posts completions (such as WebClient's) to the UI thread, as Android's looper does.</summary>
        sealed class UiContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback work, object state) => uiWork.Enqueue(() => work(state));
        }
    }
}
