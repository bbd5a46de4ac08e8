/*
 * Builds the home list from hard-coded rows, shows it through CustomQuranListAdapter and sends
 * each tap to a content screen chosen by the row's Category. Rows with Category "topic" pass only
 * their PlaylistId to ShowContentActivity. Every other row, bonus or lesson, goes to
 * ShowDynamicContentActivity with its title, article URL, video link, subtitle and image URL as
 * string extras. The options menu adds three items whose ids double as indices into the screens
 * array in OnOptionsItemSelected. FONT_SIZE is static state that SettingsActivity writes and
 * ShowEnglishTranslation reads.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.ConceptofIslam.App
{
    /// <summary>
    /// The launcher: the list of topic, bonus and lesson rows, and the application menu.
    /// </summary>
    [Activity(Label = "Concept of Islam", MainLauncher = true)]
    public class MainActivity : Activity
    {
        /// <summary>
        /// "Small", "Medium" or "Large", set on the Settings screen. Null until then, which keeps
        /// the layouts' own sizes.
        /// </summary>
        public static string FONT_SIZE;

        /// <summary>
        /// Every URL built in this class starts with this prefix. Topic adds "videos/&lt;id&gt;";
        /// Bonus adds "images/&lt;name&gt;.png", "articles/&lt;name&gt;.xml" and
        /// "videos/&lt;name&gt;". For example, Bonus("jihad", ...) gets the ArticleUrl Server +
        /// "articles/jihad.xml".
        /// </summary>
        private const string Server = "http://www.teldero.example/";

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.Main);

            // List order is row position: the 9 topics take positions 0 to 8, the 3 bonus rows 9
            // to 11, and the Al-Fatihah lesson 12. Its Category "quranexplanation" is not "topic",
            // so a tap on it opens the dynamic screen with its ArticleUrl.
            List<DataItem> items = new List<DataItem>
            {
                Topic("islambasics", "Islam Basics", "The five pillars in short", Resource.Drawable.Jennifer100_200),
                Topic("articlesoffaith", "Articles of Faith", "What a Muslim believes", Resource.Drawable.Allah100_200),
                Topic("prayer", "Prayer", "The five daily prayers", Resource.Drawable.Prayer100_200),
                Topic("zakat", "Zakat", "The yearly alms", Resource.Drawable.Zakat100_200),
                Topic("fasting", "Fasting", "The month of Ramadan", Resource.Drawable.Fasting100_200),
                Topic("hajj", "Hajj", "The pilgrimage to Makkah", Resource.Drawable.Haram100_200),
                Topic("quran", "The Holy Quran", "The miracle of Islam", Resource.Drawable.quran_cover100_200),
                Topic("democracy", "Islam and Democracy", "Consultation and rule", Resource.Drawable.Democracy100_200),
                Topic("mohammad", "Prophet Mohammad", "The last messenger", Resource.Drawable.Mohammad_100_200),
                Bonus("jihad", "Jihad", "What the word means"),
                Bonus("women", "Women in Islam", "Rights and duties"),
                Bonus("peopleofthebook", "People of the Book", "Jews and Christians in the Quran"),
                new DataItem
                {
                    Category = "quranexplanation",
                    PlaylistId = "1",
                    Image = Resource.Drawable.quran_cover100_200,
                    Title = "Al-Fatihah",
                    Subtitle = "Quran Explanation, lesson 1",
                    ArticleUrl = Server + "QuranTafseer/xmls/1.xml",
                    VideoLink = Server + "videos/quran-lesson-1"
                }
            };

            CustomQuranListAdapter adapter = new CustomQuranListAdapter(this, items);
            ListView list = FindViewById<ListView>(Resource.Id.ListView);
            list.Adapter = adapter;
            // e.Position indexes the same list the adapter was given, so a row is read back
            // through the adapter rather than from a separate copy.
            list.ItemClick += (sender, e) =>
            {
                DataItem item = adapter.GetItemAtPosition(e.Position);
                Intent intent = new Intent();
                // Only "topic" is tested; "bonus", "quranexplanation" and any other category all
                // take the else branch.
                if (item.Category == "topic")
                {
                    intent.SetClass(this, typeof(ShowContentActivity));
                    // The topic screen gets the PlaylistId (e.g. "prayer") under the key
                    // "topictitle", not the display title; the other branch puts Title under the
                    // same key.
                    intent.PutExtra("topictitle", item.PlaylistId);
                }
                else
                {
                    intent.SetClass(this, typeof(ShowDynamicContentActivity));
                    intent.PutExtra("topictitle", item.Title);
                    intent.PutExtra("articleUrl", item.ArticleUrl);
                    intent.PutExtra("videolink", item.VideoLink);
                    intent.PutExtra("subtitle", item.Subtitle);
                    // The lesson row has no ImageUrl, so this extra is null for it.
                    intent.PutExtra("imageurl", item.ImageUrl);
                }
                StartActivity(intent);
            };
        }

        private static DataItem Topic(string playlistId, string title, string subtitle, int image)
        {
            // The PlaylistId is also the video path: Topic("zakat", ...) gives VideoLink Server +
            // "videos/zakat". ImageUrl and ArticleUrl stay null, and the picture comes from the
            // drawable id.
            return new DataItem { Category = "topic", PlaylistId = playlistId, Title = title, Subtitle = subtitle, Image = image, VideoLink = Server + "videos/" + playlistId };
        }

        private static DataItem Bonus(string name, string title, string subtitle)
        {
            // No Image or PlaylistId is set here, so Image stays 0 and the row's picture can only
            // come from ImageUrl.
            return new DataItem { Category = "bonus", Title = title, Subtitle = subtitle, ImageUrl = Server + "images/" + name + ".png", ArticleUrl = Server + "articles/" + name + ".xml", VideoLink = Server + "videos/" + name };
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // The item ids 0, 1 and 2 are used as indices into the screens array in
            // OnOptionsItemSelected, so adding or reordering items here must keep both in step.
            menu.Add(0, 0, 0, "Settings");
            menu.Add(0, 1, 1, "About");
            menu.Add(0, 2, 2, "FAQ");
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            Type[] screens = { typeof(SettingsActivity), typeof(AboutActivity), typeof(FAQActivity) };
            // An ItemId outside 0 to 2 throws IndexOutOfRangeException here.
            StartActivity(screens[item.ItemId]);
            return true;
        }
    }
}
