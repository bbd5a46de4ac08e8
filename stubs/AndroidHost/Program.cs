// Stand-in for the Android device: starts the app's launcher activity (or the one named, as `am start`
// would), prints the top screen and takes a person's taps, clicks and menu choices from standard input.
using System;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Widget;

static class Program
{
    static readonly Assembly app = typeof(Android.ConceptofIslam.App.MainActivity).Assembly;
    static int toastsShown, linksShown;

    static void Main(string[] args)
    {
        Type launcher = app.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
        Run(args.Length > 0 ? args : new[] { "start", launcher.Name });
        Console.WriteLine("commands: tap N | click ID [N] | menu TITLE | select ID N | back | start ACTIVITY key=value ...");
        for (string line; (line = Console.ReadLine()) != null;)
        {
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0 && !Run(words))
                return;
        }
    }

    /// <summary>Carries out one command and prints the screen it leads to; false when the app is closed.</summary>
    static bool Run(string[] words)
    {
        try
        {
            switch (words[0])
            {
                case "start":
                    // Extras come as key=value words, split at the first '=', and are always
                    // string extras; am start instead takes typed flags such as --es key value.
                    Intent intent = new Intent().SetClass(null, app.GetTypes().First(t => t.Name == words[1]));
                    foreach (string extra in words.Skip(2))
                        intent.PutExtra(extra.Substring(0, extra.IndexOf('=')), extra.Substring(extra.IndexOf('=') + 1));
                    ActivityHost.Start(intent);
                    break;
                case "tap":
                    ActivityHost.Tap(int.Parse(words[1]));
                    break;
                case "click":
                    ActivityHost.ViewNamed(words[1], words.Length > 2 ? int.Parse(words[2]) : (int?)null).PerformClick();
                    break;
                case "menu":
                    ActivityHost.Menu(string.Join(" ", words.Skip(1)));
                    break;
                case "select":
                    ((Spinner)ActivityHost.ViewNamed(words[1])).SetSelection(int.Parse(words[2]));
                    break;
                case "back":
                    if (!ActivityHost.Back())
                        return false;
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    return true;
            }
            ActivityHost.Settle();
        }
        catch (Exception ex)
        {
            Console.WriteLine("crash: " + ex);
            if (ActivityHost.Top == null)
                return false;
        }
        Console.Write(ActivityHost.Describe());
        foreach (string toast in ActivityHost.Toasts.Skip(toastsShown).ToList())
            Console.WriteLine("toast: " + toast);
        foreach (string url in ActivityHost.Browsed.Skip(linksShown).ToList())
            Console.WriteLine("browser opens: " + url);
        toastsShown = ActivityHost.Toasts.Count;
        linksShown = ActivityHost.Browsed.Count;
        return true;
    }
}
