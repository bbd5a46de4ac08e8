/*
 * Binds a list of DataItem entries to list rows. Lesson items (Category "quranexplanation") use
 * the QuranLessonsList layout and all other items use PlaylistsList. Each row gets a title, a
 * subtitle, a thumbnail and a link to the item's video. Lesson rows also get two links that open
 * ShowEnglishTranslation with an article URL built from the item's PlaylistId. A thumbnail can
 * come from the bundled drawable or be fetched through GetWebImage on a pool thread. The row's Tag
 * holds the current position, so the click handlers and the late image callbacks act on the item
 * the row shows at that moment.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Threading;

using Android.App;
using Android.Graphics;
using Android.Util;
using Android.Widget;
using Android.OS;
using Android.Content;
using Android.Views;
using Android.Text;
using Android.Text.Style;

using GraphicsColor = Android.Graphics.Color;


namespace Android.ConceptofIslam.App
{
    public class CustomQuranListAdapter :  BaseAdapter
    {
        /// <summary>
        /// This activity inflates the rows, runs the thumbnail callbacks on its UI thread and
        /// starts the translation activity.
        /// </summary>
        private Activity context;
        /// <summary>
        /// The constructor stores the caller's list reference without copying it. Count and GetView
        /// read that same list, so changes the caller makes to it are seen here.
        /// </summary>
        public List<DataItem> items;
        public CustomQuranListAdapter(Activity context, List<DataItem> listitems)
        {
            this.context = context;
            this.items = listitems;
        }

        public override int Count
        {
            get { return this.items.Count; }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            // Returns the position itself, not the DataItem. Use GetItemAtPosition to get the
            // item.
            return position;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// Lesson rows and the other rows have their own layouts, so a recycled row is only handed
        /// back for a row of its own kind.
        /// </summary>
        public override int ViewTypeCount
        {
            get { return 2; }
        }

        public override int GetItemViewType(int position)
        {
            // This uses the same category test as GetView. The list therefore hands a recycled row
            // only to an item of the same layout, and the values 0 and 1 stay below ViewTypeCount.
            return items[position].Category == "quranexplanation" ? 1 : 0;
        }


        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            DataItem item = items[position];
            View view;           
            // A convertView is reused as it is. It already has the right layout because
            // GetItemViewType grouped it by the same test.
            if (item.Category == "quranexplanation")
            {
                view = convertView ??
                                   context.LayoutInflater.Inflate(Resource.Layout.QuranLessonsList, parent, false);
            }
            else
            {
                view = convertView ??
                                   context.LayoutInflater.Inflate(Resource.Layout.PlaylistsList, parent, false);

            }

            ImageView imageView = view.FindViewById(Resource.Id.imageItem) as ImageView;
            TextView txtView1 = view.FindViewById(Resource.Id.textTop) as TextView;
            TextView txtView2 = view.FindViewById(Resource.Id.textBottom) as TextView;


            // The Tag is set on every bind, new or recycled, before any handler or fetch can read
            // it. A row rebound to another position therefore fails the check in the image
            // callback, and its links open the new item.
            view.Tag = position;
            // Both links open ShowEnglishTranslation. They differ only in the "callertype" extra,
            // "english" or "arabic". They are added once, when the row is inflated: a recycled row
            // keeps them, and its Tag holds the position of the item that it shows.
            if (item.Category == "quranexplanation" && convertView == null)
            {
                TextView txtView3 = view.FindViewById<TextView>(Resource.Id.textEnglishTranslation);
                txtView3.Click += (sender, e) =>
                {
                    Intent result = new Intent();
                    result.SetClass(context, typeof(ShowEnglishTranslation));
                    result.PutExtra("callertype", "english");
                    // The item is looked up when the link is clicked, not when the handler is
                    // created. The handler is attached once and lives on in recycled rows.
                    callShowQuranActivity(result, items[(int)view.Tag]);
                };
                TextView txtView4 = view.FindViewById<TextView>(Resource.Id.textArabicQuran);
                txtView4.Click += (sender, e) =>
                {
                    Intent result = new Intent();
                    result.SetClass(context, typeof(ShowEnglishTranslation));
                    result.PutExtra("callertype", "arabic");
                    callShowQuranActivity(result, items[(int)view.Tag]);
                };
            }

            // A web thumbnail takes precedence over the bundled drawable. It is fetched at
            // 100x100 off the UI thread and shown on it, a failed fetch as null, unless the row
            // shows another item by then.
            if (item.ImageUrl != null)
            {
                ThreadPool.QueueUserWorkItem(state =>
                {
                    Android.Graphics.Bitmap bitmap = GetWebImage.GetImage(context, item.ImageUrl, 100, 100);
                    context.RunOnUiThread(() =>
                    {
                        if ((int)view.Tag == position)
                            imageView.SetImageBitmap(bitmap);
                    });
                });
            }
            else
            {
                // Without an ImageUrl, item.Image is used as a drawable resource id.
                imageView.SetImageResource(item.Image);
            }
            txtView1.SetText(item.Title, TextView.BufferType.Normal);
            txtView2.SetText(item.Subtitle, TextView.BufferType.Normal);
            // The spans run from 0 to 38, the full length of "Click here to watch the related
            // video.", so the whole sentence is a bold, colored link to item.VideoLink.
            SpannableString content = new SpannableString("Click here to watch the related video.");

            content.SetSpan(new StyleSpan(Android.Graphics.TypefaceStyle.Bold), 0, 38, SpanTypes.ExclusiveExclusive);
            content.SetSpan(new URLSpan(item.VideoLink), 0, 38,  SpanTypes.ExclusiveExclusive);
            content.SetSpan(new StyleSpan(Android.Graphics.TypefaceStyle.Bold), 0, 38,SpanTypes.ExclusiveExclusive);
            content.SetSpan(new ForegroundColorSpan(GraphicsColor.Argb(255, 77, 80, 223)), 0, 38, SpanTypes.ExclusiveExclusive);
        
            TextView textView2 = (TextView)view.FindViewById(Resource.Id.videoLink);
            textView2.TextFormatted = content;
            // LinkMovementMethod is what makes the URLSpan clickable. Without it, the text only
            // looks like a link.
            textView2.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
            //if is quran is a lesson
            if (item.Category == "quranexplanation")
            {
                // The range 0 to 19 covers all of "English translation". The Click handlers added
                // at inflation do the navigation, and these spans only style the text.
                content = new SpannableString("English translation");
                content.SetSpan(new StyleSpan(Android.Graphics.TypefaceStyle.Bold), 0, 19, SpanTypes.ExclusiveExclusive);
                content.SetSpan(new ForegroundColorSpan(GraphicsColor.Argb(255, 77, 80, 223)), 0, 19, SpanTypes.ExclusiveExclusive);
                TextView textViewEnglish = (TextView)view.FindViewById(Resource.Id.textEnglishTranslation);
                textViewEnglish.TextFormatted = content;
                textViewEnglish.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;

                // The range 0 to 11 covers all of "Quran pages".
                content = new SpannableString("Quran pages");
                content.SetSpan(new StyleSpan(Android.Graphics.TypefaceStyle.Bold), 0, 11, SpanTypes.ExclusiveExclusive);
                content.SetSpan(new ForegroundColorSpan(GraphicsColor.Argb(255, 77, 80, 223)), 0, 11, SpanTypes.ExclusiveExclusive);
                TextView textViewArabic = (TextView)view.FindViewById(Resource.Id.textArabicQuran);
                textViewArabic.TextFormatted = content;
                textViewArabic.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
            }
            return view;
        }

        /// <summary>
        /// Builds the article URL from the fixed XML base address, then item.PlaylistId, then
        /// ".xml". For example, a PlaylistId of "12" ends in "/12.xml". The URL is written back
        /// into the shared DataItem's ArticleUrl and passed as the "articleurl" extra, along with
        /// whatever "callertype" the caller set, before the activity starts.
        /// </summary>
        private void callShowQuranActivity(Intent result, DataItem item)
        {
            result.SetClass(context, typeof(ShowEnglishTranslation));
            item.ArticleUrl = "http://www.teldero.example/QuranTafseer/xmls/" + item.PlaylistId + ".xml";
            result.PutExtra("articleurl", item.ArticleUrl);
            context.StartActivity(result);

        }
        /// <summary>
        /// Returns the DataItem itself. An out-of-range position throws from the List indexer.
        /// </summary>
        public DataItem GetItemAtPosition(int position)
        {
            return this.items[position];
        }

    }
    
}
