/*
 * Downloads an Atom-namespaced XML feed from the "articleurl" extra on a thread-pool thread.
 * Depending on "callertype", it builds either a list of page bitmaps or one joined block of
 * translation text. The worker reduces its outcome, view update or error toast, to a single show
 * action. It then runs that on the UI thread together with hiding the progress bar.
 * ShowTranslation applies MainActivity.FONT_SIZE before it sets the text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.ConceptofIslam.App
{
    /// <summary>
    /// A Quran lesson from the content server: its English translation when "callertype" is
    /// "english", its Quran page images when it is "arabic".
    /// </summary>
    [Activity(Label = "Concept of Islam")]
    public class ShowEnglishTranslation : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.EnglishTranslation);
            string callertype = Intent.GetStringExtra("callertype");
            string articleurl = Intent.GetStringExtra("articleurl");

            // The download and the page images are fetched off the UI thread; the views are
            // filled on it.
            ThreadPool.QueueUserWorkItem(state =>
            {
                // show is assigned on every path, in either branch or in the catch, so the UI step
                // below runs once whether the fetch worked or failed.
                Action show;
                try
                {
                    WebClient webreq = new WebClient { Encoding = Encoding.UTF8 };
                    XNamespace atom = "http://www.w3.org/2005/Atom";
                    // Only entry elements in the Atom namespace count; an entry written without
                    // that namespace is not found, and an empty list makes First at 201 throw,
                    // which ends in the error toast.
                    List<XElement> entries = XDocument.Parse(webreq.DownloadString(articleurl)).Root.Elements(atom + "entry").ToList();
                    // Any other callertype, null included, takes the translation branch.
                    if (callertype == "arabic")
                    {
                        // Each page image is fetched in turn on this worker thread, at 320 by 480;
                        // an entry with no imageUrl element throws NullReferenceException, which
                        // the catch turns into a toast.
                        List<Bitmap> pages = entries.Select(entry => GetWebImage.GetImage(this, entry.Element(atom + "imageUrl").Value, 320, 480)).ToList();
                        // Only the lambda is built here; it runs later on the UI thread, because
                        // the views may be touched only there.
                        show = () => FindViewById<ListView>(Resource.Id.listView).Adapter = new ShowArabicQuranList(this, pages);
                    }
                    else
                    {
                        // The heading comes from the first entry only.
                        string title = entries.First().Element(atom + "title").Value;
                        // Each entry's line text is joined with a blank line: lines "A" and "B"
                        // become "A\n\nB".
                        string lines = string.Join("\n\n", entries.Select(entry => entry.Element(atom + "line").Value));
                        show = () => ShowTranslation(title, lines);
                    }
                }
                catch (Exception ex)
                {
                    // The exception is captured so that its message can be shown later on the UI
                    // thread, prefixed with "error:".
                    show = () => Toast.MakeText(this, "error:" + ex.Message, ToastLength.Short).Show();
                }
                RunOnUiThread(() =>
                {
                    show();
                    // The bar is hidden after show runs, whatever the outcome.
                    FindViewById<ProgressBar>(Resource.Id.progressBar).Visibility = ViewStates.Gone;
                });
            });
        }

        private void ShowTranslation(string title, string lines)
        {
            FindViewById<TextView>(Resource.Id.title).Text = title;
            TextView content = FindViewById<TextView>(Resource.Id.Content);
            // Sizes are in points (8, 10, 13). A null or unknown FONT_SIZE matches no case and
            // leaves the layout's own size.
            switch (MainActivity.FONT_SIZE)
            {
                case "Small":
                    content.SetTextSize(ComplexUnitType.Pt, 8);
                    break;
                case "Medium":
                    content.SetTextSize(ComplexUnitType.Pt, 10);
                    break;
                case "Large":
                    content.SetTextSize(ComplexUnitType.Pt, 13);
                    break;
            }
            content.Text = lines;
        }
    }
}
