/*
 * Drives the app's screens through ActivityHost and checks what they show, using xUnit tests. Each
 * test starts an activity with intent extras, lets its background work settle, and then inspects
 * views by id name, toasts and the activity stack. Fixture Atom feeds and PNGs are written to the
 * temp directory and passed in as file URIs. MainActivity.FONT_SIZE, ActivityHost.Toasts and the
 * temp files are shared static state, which is why the assembly attribute turns off parallel
 * tests. Tests set FONT_SIZE before opening a screen because the text sizes they check are read at
 * start-up.
 */
using System;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.ConceptofIslam.App;
using Android.Content;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AppTests
{
    /// <summary>
    /// Base that every expected topic link is built from; the tests append a slug to it.
    /// </summary>
    const string Videos = "http://www.teldero.example/videos/";
    /// <summary>
    /// Atom feed template whose only placeholder is filled with the concatenated entry elements of
    /// each fixture.
    /// </summary>
    const string Atom = "<feed xmlns=\"http://www.w3.org/2005/Atom\">{0}</feed>";

    /// <summary>Starts the activity as the device does and waits until its screen settles.</summary>
    static Activity Open(Type activity, params string[] extras)
    {
        Intent intent = new Intent().SetClass(null, activity);
        // Extras are read as name and value pairs, so Open(t, "topictitle", "quran") adds one
        // extra; an odd count throws at extras[i + 1].
        for (int i = 0; i < extras.Length; i += 2)
            intent.PutExtra(extras[i], extras[i + 1]);
        // Cleared before the start so that a later Toasts.Single() sees only this screen's toasts.
        ActivityHost.Toasts.Clear();
        Activity started = ActivityHost.Start(intent);
        // Waits for the screen's loading so assertions see the finished views rather than the
        // progress state.
        ActivityHost.Settle();
        return started;
    }

    /// <summary>
    /// With a row number, the id is looked up inside that list row instead of on the whole screen.
    /// </summary>
    static T ViewNamed<T>(string idName, int? row = null) where T : View => (T)ActivityHost.ViewNamed(idName, row);

    static string Url(string name) => new Uri(Path.Combine(Path.GetTempPath(), name)).AbsoluteUri;

    static string WriteFile(string name, string text)
    {
        // Overwrites any file of the same name, so the tests can reuse names such as wide.png.
        File.WriteAllText(Path.Combine(Path.GetTempPath(), name), text);
        return Url(name);
    }

    static string WritePng(string name, int width, int height)
    {
        // A blank bitmap is enough here because only its width and height are checked after
        // scaling.
        using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(width, height))
            image.Save(Path.Combine(Path.GetTempPath(), name), ImageFormat.Png);
        return Url(name);
    }

    static string Linked(TextView view)
    {
        // Single throws if the text has no link or more than one, so each call also asserts
        // exactly one link.
        var span = view.TextFormatted.Spans.Single(s => s.What is URLSpan);
        return view.Text.Substring(span.Start, span.End - span.Start) + " -> " + ((URLSpan)span.What).URL;
    }

    [Fact]
    public void WebImageIsStretchedToTheAskedSizeAndAFailedFetchToasts()
    {
        Activity about = Open(typeof(AboutActivity));
        // A 200 by 400 source comes back as 100 by 100, so the aspect ratio is not kept. Result
        // blocks until the background fetch ends.
        Android.Graphics.Bitmap image = Task.Run(() => GetWebImage.GetImage(about, WritePng("tall.png", 200, 400), 100, 100)).Result;
        Assert.Equal(new[] { 100, 100 }, new[] { image.Width, image.Height });

        // A missing file yields null, and the error toast only shows up after Settle.
        Assert.Null(Task.Run(() => GetWebImage.GetImage(about, Url("missing.png"), 100, 100)).Result);
        ActivityHost.Settle();
        Assert.StartsWith("error:", ActivityHost.Toasts.Single());
    }

    [Fact]
    public void AboutAndFaqAreSizedByTheFontSetting()
    {
        // Large gives 13 pt; the null setting further down gives the 14 sp default.
        MainActivity.FONT_SIZE = "Large";
        Open(typeof(AboutActivity));
        TextView about = ViewNamed<TextView>("Content");
        Assert.StartsWith("Concept of Islam Application provides", about.Text);
        Assert.Equal((ComplexUnitType.Pt, 13f), (about.TextSizeUnit, about.TextSize));

        MainActivity.FONT_SIZE = null;
        Open(typeof(FAQActivity));
        TextView[] faq = new[] { "title1", "Content1", "title2", "Content2", "title3", "Content3" }.Select(id => ViewNamed<TextView>(id)).ToArray();
        // Index 2 is title2, the second question heading.
        Assert.Equal("How do I enable notifications?\n", faq[2].Text);
        Assert.All(faq, view => Assert.NotEmpty(view.Text));
        Assert.All(faq, view => Assert.Equal((ComplexUnitType.Sp, 14f), (view.TextSizeUnit, view.TextSize)));
    }

    [Fact]
    public void TopicArticlesShowTheirAssetWithOneOrThreeLinks()
    {
        MainActivity.FONT_SIZE = "Medium";
        Open(typeof(ShowContentActivity), "topictitle", "quran");
        Assert.Equal("Title: Introducing The Miracle of Islam: The Holy Quran", ViewNamed<TextView>("topicLabel").Text);
        Assert.Equal("quran_cover100_200", ViewNamed<ImageView>("imageUrl").Drawable);
        // Medium maps to a text size of 10.
        Assert.Equal(10, ViewNamed<TextView>("topicDetails").TextSize);
        Assert.Equal(ViewStates.Gone, ViewNamed<ProgressBar>("tempProgress").Visibility);
        Assert.Equal(new[] { "Quran Ch01: The Opening Chapter -> " + Videos + "quran-ch01", "Quran Ch02: Lesson 01 -> " + Videos + "quran-ch02-lesson01", "Quran Ch02: Lesson 02 -> " + Videos + "quran-ch02-lesson02" },
            new[] { "TopicUrl", "TopicUrl2", "TopicUrl3" }.Select(id => Linked(ViewNamed<TextView>(id))));

        Open(typeof(ShowContentActivity), "topictitle", "prayer");
        Assert.Equal("here -> " + Videos + "prayer", Linked(ViewNamed<TextView>("TopicUrl")));
        // The prayer topic has only one link, so the second link view stays empty.
        Assert.Equal("", ViewNamed<TextView>("TopicUrl2").Text);
        Assert.Equal("Author: Concept of Islam", ViewNamed<TextView>("topicAuthor").Text);

        ActivityHost.Toasts.Clear();
        // Started without Open, so toasts were cleared by hand; the error toast is checked right
        // after Start without settling.
        ActivityHost.Start(new Intent().SetClass(null, typeof(ShowContentActivity)).PutExtra("topictitle", "unknown"));
        Assert.StartsWith("error:", ActivityHost.Toasts.Single());
    }

    [Fact]
    public void OnlineArticleShowsTheDownloadedEntryAndTheWebImage()
    {
        MainActivity.FONT_SIZE = "Small";
        string article = WriteFile("article.xml", string.Format(Atom,
            "<entry><title>Jihad</title><author>A. Writer</author><line>Striving.</line></entry>"));
        // The 50 by 30 image is scaled to 100 by 200; Small gives 8 sp body text.
        Open(typeof(ShowDynamicContentActivity), "articleUrl", article, "videolink", "http://videos/1", "imageurl", WritePng("wide.png", 50, 30));
        Assert.Equal("Title: Jihad", ViewNamed<TextView>("articleheading").Text);
        Assert.Equal("Author: A. Writer", ViewNamed<TextView>("AuthorName").Text);
        TextView body = ViewNamed<TextView>("descrption");
        Assert.Equal(("Striving.", ComplexUnitType.Sp, 8f), (body.Text, body.TextSizeUnit, body.TextSize));
        Assert.Equal("here -> http://videos/1", Linked(ViewNamed<TextView>("viewalltxt")));
        Android.Graphics.Bitmap image = ViewNamed<ImageView>("Articleimage").Bitmap;
        Assert.Equal(new[] { 100, 200 }, new[] { image.Width, image.Height });
        Assert.Equal(ViewStates.Gone, ViewNamed<ProgressBar>("progressBar1").Visibility);

        ActivityHost.Toasts.Clear();
        ActivityHost.Start(new Intent().SetClass(null, typeof(ShowDynamicContentActivity)).PutExtra("articleUrl", "not a url").PutExtra("imageurl", Url("wide.png")));
        // Contains rather than Single lets other toasts appear alongside the error.
        Assert.Contains(ActivityHost.Toasts, toast => toast.StartsWith("error:"));

        string noAuthor = WriteFile("noauthor.xml", string.Format(Atom, "<entry><title>Jihad</title><line>Striving.</line></entry>"));
        // A missing file and a feed whose entry has no author both end with one error toast and a
        // hidden progress bar.
        foreach (string failing in new[] { Url("missing.xml"), noAuthor })
        {
            Open(typeof(ShowDynamicContentActivity), "articleUrl", failing, "imageurl", Url("wide.png"));
            Assert.StartsWith("error:", ActivityHost.Toasts.Single());
            Assert.Equal(ViewStates.Gone, ViewNamed<ProgressBar>("progressBar1").Visibility);
        }
    }

    [Fact]
    public void ArticleContentDropsTheByteOrderMarkAndKeepsTheLastEntry()
    {
        // A byte order mark starts the feed, and it holds two entries whose fields differ only by
        // name.
        string feed = "\uFEFF" + string.Format(Atom, string.Concat(new[] { "first", "last" }.Select(name =>
            $"<entry><title>{name}</title><author>a</author><line>l</line><videoUrl1>{name}.v</videoUrl1><videoUrl2/><videoUrl3/></entry>")));
        // With two entries the fields come from the last one, and an empty videoUrl2 element reads
        // as "".
        ShowContentActivity.ArticleContent content = ShowContentActivity.LoadArticleContent(feed, 0);
        Assert.Equal(("last", "last.v", ""), (content.Title, content.VideoURL1, content.VideoURL2));
    }

    [Fact]
    public void MainListRowsOpenTheirScreens()
    {
        Open(typeof(MainActivity));
        // Row 2 has no translation view, so the lookup returns null.
        Assert.Null(ActivityHost.ViewNamed("textEnglishTranslation", 2));
        Assert.Equal("Prayer100_200", ViewNamed<ImageView>("imageItem", 2).Drawable);
        Assert.Equal("Quran pages", ViewNamed<TextView>("textArabicQuran", 12).Text);

        // Tapping row 2 opens the prayer topic in ShowContentActivity.
        ActivityHost.Tap(2);
        Assert.IsType<ShowContentActivity>(ActivityHost.Top);
        Assert.Equal("prayer", ActivityHost.Top.Intent.GetStringExtra("topictitle"));
        ActivityHost.Back();

        ListView list = ActivityHost.Find<ListView>();
        View lesson = list.GetChildAt(12);
        // The row scrolls out of sight and back: the list hands it to the adapter again.
        Assert.Same(lesson, list.Adapter.GetView(12, lesson, list));
        // Clicking the translation text of row 12 opens ShowEnglishTranslation for the first
        // lesson feed in English mode.
        lesson.FindViewById<TextView>(Resource.Id.textEnglishTranslation).PerformClick();
        Assert.IsType<ShowEnglishTranslation>(ActivityHost.Top);
        Assert.Equal("english", ActivityHost.Top.Intent.GetStringExtra("callertype"));
        Assert.Equal("http://www.teldero.example/QuranTafseer/xmls/1.xml", ActivityHost.Top.Intent.GetStringExtra("articleurl"));
        // Settles before Back so the lesson's loading finishes before the screen is closed.
        ActivityHost.Settle();
        ActivityHost.Back();
        Assert.IsType<MainActivity>(ActivityHost.Top);

        // A separate adapter with one item loads its 30 by 60 thumbnail in the background, and
        // after Settle it reads 100 by 100.
        View bonus = new CustomQuranListAdapter(ActivityHost.Top, new List<DataItem> { new DataItem { ImageUrl = WritePng("thumb.png", 30, 60) } }).GetView(0, null, list);
        ActivityHost.Settle();
        Android.Graphics.Bitmap thumb = bonus.FindViewById<ImageView>(Resource.Id.imageItem).Bitmap;
        Assert.Equal(new[] { 100, 100 }, new[] { thumb.Width, thumb.Height });
    }

    [Fact]
    public void SettingsSetTheFontSizeThatScreensOpenedAfterUse()
    {
        MainActivity.FONT_SIZE = "Large";
        Open(typeof(MainActivity));
        ActivityHost.Menu("Settings");
        // Spinner position 0 maps to Small, which AboutActivity then shows at size 8.
        ViewNamed<Spinner>("spinner").SetSelection(0);
        Assert.Equal("Small", MainActivity.FONT_SIZE);

        Open(typeof(AboutActivity));
        Assert.Equal(8, ViewNamed<TextView>("Content").TextSize);
    }

    [Fact]
    public void LessonShowsItsTranslationOrItsQuranPages()
    {
        MainActivity.FONT_SIZE = null;
        // Two entries, each naming its own 40 by 60 page image.
        string lesson = WriteFile("lesson.xml", string.Format(Atom, string.Concat(Enumerable.Range(1, 2).Select(n =>
            $"<entry><title>Part {n}</title><author>a</author><line>Line {n}.</line><imageUrl>{WritePng("page" + n + ".png", 40, 60)}</imageUrl></entry>"))));
        Open(typeof(ShowEnglishTranslation), "callertype", "english", "articleurl", lesson);
        Assert.Equal("Part 1", ViewNamed<TextView>("title").Text);
        // English mode titles the screen with the first entry and joins every line with a blank
        // line between.
        Assert.Equal("Line 1.\n\nLine 2.", ViewNamed<TextView>("Content").Text);

        Open(typeof(ShowEnglishTranslation), "callertype", "arabic", "articleurl", lesson);
        ListView pages = ViewNamed<ListView>("listView");
        Assert.Equal(2, pages.Adapter.Count);
        // Arabic mode lists one row per entry, with each page scaled to 320 by 480.
        Assert.All(Enumerable.Range(0, 2).Select(row => pages.GetChildAt(row).FindViewById<ImageView>(Resource.Id.QuranPageBitmap).Bitmap),
            page => Assert.Equal(new[] { 320, 480 }, new[] { page.Width, page.Height }));

        // A missing feed gives one error toast and hides the progress bar.
        Open(typeof(ShowEnglishTranslation), "callertype", "english", "articleurl", Url("missing.xml"));
        Assert.StartsWith("error:", ActivityHost.Toasts.Single());
        Assert.Equal(ViewStates.Gone, ViewNamed<ProgressBar>("progressBar").Visibility);
    }
}
