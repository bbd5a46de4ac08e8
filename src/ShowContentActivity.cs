/*
 * Shows one article from a bundled XML asset that the "topictitle" intent extra selects. OnCreate
 * picks the file and the header drawable, opens the asset and hands the stream to RespCallback.
 * RespCallback starts a chain of 1024-byte asynchronous reads. Each completion runs ReadCallBack
 * on the UI thread, which decodes the chunk as UTF-8 into the shared RequestState and starts the
 * next read. When the stream ends, LoadArticleContent parses the Atom entries. The result fills
 * the title, author, body and either three labeled video links or one "here" link, and then the
 * progress bar is hidden.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Linq;
using System.Linq;

using Android.App;
using Android.Graphics;
using Android.Widget;
using Android.OS;
using Android.Util;
using Android.Text;
using Android.Text.Style;

namespace Android.ConceptofIslam.App
{
    [Activity(Label = "Concept of Islam")]
    public class ShowContentActivity : Activity
    {
        /// <summary>
        /// OnCreate sets only ImageId on this instance. ReadCallBack later replaces the whole
        /// object with the parsed result, whose ImageId is 0. By then the image has already been
        /// shown.
        /// </summary>
        public ArticleContent articlecontent = new ArticleContent();
       
        /// <summary>
        /// BeginRead asks for up to this many bytes into RequestState.BufferRead. That buffer is
        /// sized by RequestState's own 1024 constant, so the two values must stay equal.
        /// </summary>
        private const int BufferSize = 1024;
        private ProgressBar progress;
        /// <summary>
        /// Takes ownership of the stream, which ReadCallBack closes at the end of the read. Only an
        /// exception thrown while starting the first read is caught here, and it is shown in the
        /// title view.
        /// </summary>
        private void RespCallback(Stream responseStream)
        {
            try
            {
                RequestState reqState = new RequestState();
                reqState.ResponseStream = responseStream;
                // The completion is posted to the UI thread because ReadCallBack updates views.
                // The RequestState travels as AsyncState, so each later read finds the same
                // buffer, decoder and accumulated text.
                responseStream.BeginRead(reqState.BufferRead, 0, BufferSize, ar => RunOnUiThread(() => ReadCallBack(ar)), reqState);
            }

            catch (Exception ex)
            {
                string strErr = ex.Message;
                TextView htmlErrorText = FindViewById<TextView>(Resource.Id.topicLabel);
              htmlErrorText.Text = strErr;
            }
        }

        /// <summary>
        /// Calls itself through BeginRead until EndRead returns 0, adding each decoded chunk along
        /// the way. It runs on the UI thread, where the page is filled once the whole stream has
        /// been read and closed.
        /// </summary>
        void ReadCallBack(IAsyncResult asyncResult)
        {
            RequestState myRequestState = (RequestState)asyncResult.AsyncState;
            Stream responseStream = myRequestState.ResponseStream;
            // EndRead returns the number of bytes read. A value of 0 means the end of the stream
            // and is the only way the chain of reads stops.
            int read = responseStream.EndRead(asyncResult);
            if (read > 0)
            {
                Char[] charBuffer = new Char[BufferSize];
                // The Decoder keeps any multi-byte UTF-8 sequence that is split across two reads
                // and finishes it on the next call. Calling Encoding.GetString on each chunk would
                // not do this.
                int len = myRequestState.StreamDecode.GetChars(myRequestState.BufferRead, 0, read, charBuffer, 0);
                myRequestState.RequestData.Append(charBuffer, 0, len);
                responseStream.BeginRead(myRequestState.BufferRead, 0, BufferSize, ar => RunOnUiThread(() => ReadCallBack(ar)), myRequestState);
            }
            else
            {
                responseStream.Close();
                // An empty asset closes the stream but fills nothing, so the progress bar stays
                // visible.
                if (myRequestState.RequestData.Length > 0)
                {
                    string strContent;
                    strContent = myRequestState.RequestData.ToString();

                    //Load ArticleContent here
                    articlecontent = LoadArticleContent(strContent, 0);


                    TextView htmlTitle = FindViewById<TextView>(Resource.Id.topicLabel);
                    htmlTitle.Text = "Title: " + articlecontent.Title;
                          
                    // A non-empty videoUrl2 selects the three-link layout. An empty element falls
                    // through to the single-link branch.
                    if (articlecontent.VideoURL2 != string.Empty) //multiple videos
                    {

                        // Only this exact title gets the Quran lesson labels. Every other
                        // multi-video article gets the three faith labels.
                        if (articlecontent.Title == "Introducing The Miracle of Islam: The Holy Quran")
                        {
                            SpannableString content = new SpannableString("Quran Ch01: The Opening Chapter");
                            // The range 0 to 31 is the full length of the label, so the whole
                            // label is the link.
                            content.SetSpan(new StyleSpan(Android.Graphics.TypefaceStyle.Bold), 0, 31, SpanTypes.ExclusiveExclusive);
                            content.SetSpan(new URLSpan(articlecontent.VideoURL1), 0, 31, SpanTypes.ExclusiveExclusive);
                            TextView textView1 = (TextView)this.FindViewById(Resource.Id.TopicUrl);
                            textView1.TextFormatted = content;
                            textView1.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;


                            content = new SpannableString("Quran Ch02: Lesson 01");
                            // The range 0 to 21 spans "Quran Ch02: Lesson 01". The next label has
                            // the same length.
                            content.SetSpan(new StyleSpan(Android.Graphics.TypefaceStyle.Bold), 0, 21, SpanTypes.ExclusiveExclusive);
                            content.SetSpan(new URLSpan(articlecontent.VideoURL2), 0, 21, SpanTypes.ExclusiveExclusive);
                            TextView textView2 = (TextView)this.FindViewById(Resource.Id.TopicUrl2);
                            textView2.TextFormatted = content;
                            textView2.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;

                            content = new SpannableString("Quran Ch02: Lesson 02");
                            content.SetSpan(new StyleSpan(Android.Graphics.TypefaceStyle.Bold), 0, 21, SpanTypes.ExclusiveExclusive);
                            content.SetSpan(new URLSpan(articlecontent.VideoURL3), 0, 21, SpanTypes.ExclusiveExclusive);
                            TextView textview3 = (TextView)this.FindViewById(Resource.Id.TopicUrl3);
                            textview3.TextFormatted = content;
                            textview3.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
                        }
                        else
                        {
                            SpannableString content = new SpannableString("The Oneness of God");
                            // The labels are 18, 24 and 24 characters long, and each span covers
                            // its label in full.
                            content.SetSpan(new StyleSpan(Android.Graphics.TypefaceStyle.Bold), 0, 18, SpanTypes.ExclusiveExclusive);
                            content.SetSpan(new URLSpan(articlecontent.VideoURL1), 0, 18, SpanTypes.ExclusiveExclusive);
                            TextView textView1 = (TextView)this.FindViewById(Resource.Id.TopicUrl);
                            textView1.TextFormatted = content;
                            textView1.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;


                            content = new SpannableString("Messengers and the Books");
                            content.SetSpan(new StyleSpan(Android.Graphics.TypefaceStyle.Bold), 0, 24, SpanTypes.ExclusiveExclusive);
                            content.SetSpan(new URLSpan(articlecontent.VideoURL2), 0, 24, SpanTypes.ExclusiveExclusive);
                            TextView textView2 = (TextView)this.FindViewById(Resource.Id.TopicUrl2);
                            textView2.TextFormatted = content;
                            textView2.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;

                            content = new SpannableString("Angels and the Final day");
                            content.SetSpan(new StyleSpan(Android.Graphics.TypefaceStyle.Bold), 0, 24, SpanTypes.ExclusiveExclusive);
                            content.SetSpan(new URLSpan(articlecontent.VideoURL3), 0, 24, SpanTypes.ExclusiveExclusive);
                            TextView textview3 = (TextView)this.FindViewById(Resource.Id.TopicUrl3);
                            textview3.TextFormatted = content;
                            textview3.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
                        }
                    }
                    else
                    {
                        SpannableString content = new SpannableString("Click here to watch the related video.");
                        // The range 6 to 10 covers only "here" in "Click here to watch the related
                        // video.". C, l, i, c, k and the space take indexes 0 to 5, so only that
                        // word is bold and clickable.
                        content.SetSpan(new StyleSpan(Android.Graphics.TypefaceStyle.Bold), 6, 10, SpanTypes.ExclusiveExclusive);
                        content.SetSpan(new URLSpan(articlecontent.VideoURL1), 6, 10, SpanTypes.ExclusiveExclusive);
                        TextView textView = (TextView)this.FindViewById(Resource.Id.TopicUrl);
                        textView.TextFormatted = content;
                        textView.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
                    }
                    
                    //Remove progress bar
                    progress = FindViewById<ProgressBar>(Resource.Id.tempProgress);
                    progress.Visibility = Android.Views.ViewStates.Gone;

                    //load author of the article
                    TextView  htmlAuthor = FindViewById<TextView>(Resource.Id.topicAuthor);
                    htmlAuthor.Text = "Author: " + articlecontent.Author;


                    //load content of the article
                    TextView htmlTopicDetails = FindViewById<TextView>(Resource.Id.topicDetails);
                    // The sizes are 8, 10 and 13 points, as on the other screens. Any other value
                    // keeps the layout's size for the body.
                    switch (MainActivity.FONT_SIZE)
                    {
                        case "Small":
                            htmlTopicDetails.SetTextSize(ComplexUnitType.Pt, 8);
                            break;
                        case "Medium":
                            htmlTopicDetails.SetTextSize(ComplexUnitType.Pt, 10);
                            break;
                        case "Large":
                            htmlTopicDetails.SetTextSize(ComplexUnitType.Pt, 13);
                            break;
                    }
                    // The body is set as plain text, not parsed as HTML.
                    htmlTopicDetails.Text = articlecontent.Line;
                }
            }
        }

	  /// <summary>
	  /// LoadArticleContent fills every property except ImageId, which only OnCreate sets.
	  /// </summary>
	  public class ArticleContent
        {
            public string Title { get; set; }
            public string Author { get; set; }
            public string Line { get; set; }
            public string VideoURL1 { get; set; }
            public string VideoURL2 { get; set; }
            public string VideoURL3 { get; set; }
            public int ImageId { get; set; }
        }
	

        /// <summary>
        /// Holds the state of one read chain and is passed as AsyncState from each BeginRead to the
        /// next ReadCallBack.
        /// </summary>
        public class RequestState
        {
            private const int BufferSize = 1024;
            public StringBuilder RequestData;
            public byte[] BufferRead;
            public Stream ResponseStream;
            /// <summary>
            /// One Decoder per chain lets partial characters carry over between chunks of the same
            /// stream.
            /// </summary>
            public Decoder StreamDecode = Encoding.UTF8.GetDecoder();
            public RequestState()
            {
                BufferRead = new byte[BufferSize];
                RequestData = new StringBuilder(String.Empty);
                ResponseStream = null;
            }
        }


        /// <summary>
        /// sourceType 0 drops the first character of the text before parsing and keeps whitespace.
        /// sourceType 1 parses the text unchanged. Any other value leaves xdoc null.
        /// </summary>
        public static ArticleContent LoadArticleContent(string xmlText,int sourceType)
        {
            ArticleContent ad = new ArticleContent();
            XDocument xdoc = null;

            if (sourceType == 0)
            {
                // ReadCallBack calls this only when the text is non-empty. Text of length 1
                // becomes an empty string, which XDocument.Parse rejects.
                xmlText = xmlText.Substring(1, xmlText.Length - 1);
                xdoc = XDocument.Parse(xmlText, LoadOptions.PreserveWhitespace);
            }
            else if (sourceType == 1)
            {
                xdoc = XDocument.Parse(xmlText);
            }
            XNamespace atom = "http://www.w3.org/2005/Atom";

            var entries = from entry in xdoc.Root.Elements(atom + "entry")
                          select new
                          {
                              Title = entry.Element(atom + "title").Value,
                              Author = entry.Element(atom + "author").Value,
                              Line = entry.Element(atom + "line").Value,
                              VideoUrl1 = entry.Element(atom + "videoUrl1").Value,
                              VideoUrl2 = entry.Element(atom + "videoUrl2").Value,
                              VideoUrl3 = entry.Element(atom + "videoUrl3").Value
                          };
            // The query is deferred, so it is parsed and evaluated only here, one entry at a time.
            foreach (var entry in entries)
            {
                ad.Title = entry.Title;
                ad.Author = entry.Author;
                ad.Line = entry.Line;
                ad.VideoURL1 = entry.VideoUrl1;
                ad.VideoURL2 = entry.VideoUrl2;
                ad.VideoURL3 = entry.VideoUrl3;
            }
            return ad;
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            try
            {
                SetContentView(Resource.Layout.StaticContentLayout);
                //display xml file from Assets that belongs to the topic
                string topictitle = Intent.GetStringExtra("topictitle") ?? "Data not available";
                string filename = string.Empty;
                ImageView imageview =(ImageView)FindViewById(Resource.Id.imageUrl);
                // Each topic picks both the asset file name and the header drawable. An unknown
                // topic leaves filename as string.Empty.
                switch (topictitle)
                {
                    case "islambasics":
                        filename = "IslamBasics.xml";
                        articlecontent.ImageId = Resource.Drawable.Jennifer100_200;
                        break;
                    case "articlesoffaith":
                        filename = "ArticlesOfFailths.xml";
                        articlecontent.ImageId = Resource.Drawable.Allah100_200;
                        break;
                    case "prayer":
                        filename = "Prayer.xml";
                        articlecontent.ImageId = Resource.Drawable.Prayer100_200;
                        break;
                    case "zakat":
                        filename = "Zakat.xml";
                        articlecontent.ImageId = Resource.Drawable.Zakat100_200;
                        break;
                    case "fasting":
                        filename = "Fasting.xml";
                        articlecontent.ImageId = Resource.Drawable.Fasting100_200;
                        break;
                    case "hajj":
                        filename = "Hajj.xml";
                        articlecontent.ImageId = Resource.Drawable.Haram100_200;
                        break;
                    case "quran":
                        filename = "MiracleOfIslam.xml";
                        articlecontent.ImageId = Resource.Drawable.quran_cover100_200;
                        break;
                    case "democracy":
                        filename = "Democracy.xml";
                        articlecontent.ImageId = Resource.Drawable.Democracy100_200;
                        break;
                    case "mohammad":
                        filename = "ProphetMohammad.xml";
                        articlecontent.ImageId = Resource.Drawable.Mohammad_100_200;
                        break;
                }
                // If the topic is unknown, ImageId is still 0.
                imageview.SetImageResource(articlecontent.ImageId);
                // The stream is not disposed here. It is closed by ReadCallBack after the last
                // read.
                Stream stream = Assets.Open(filename);
                RespCallback(stream);

            }
            catch (Exception ex)
            {

                // This catch covers only the synchronous setup. Errors in the later read callbacks
                // do not pass through it.
                Toast tst = Toast.MakeText(this, "error:" + ex.Message, ToastLength.Short);
                tst.Show();
            }

        }
    }
}
