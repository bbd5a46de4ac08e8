/*
 * Displays one article. The activity reads the article, video and image addresses from the
 * launching intent, fetches the image on a thread-pool thread and downloads the article feed with
 * WebClient. The downloaded stream is read asynchronously in 1024-byte chunks, and each chunk is
 * decoded as UTF-8 into a RequestState that travels with every read. When the stream ends, the
 * text is parsed as an Atom feed into the single shared ArticleContent field. UpdateUI then fills
 * the heading, author, description and video link on the UI thread and hides the progress bar,
 * while any download or read failure goes to ShowError instead.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Net;
using System.Threading;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Text;
using Android.Text.Style;
using Android.Text.Method;
using Android.Graphics;
using Android.Util;
using System.Xml.Linq;

namespace Android.ConceptofIslam.App
{
    [Activity(Label = "Concept of Islam")]
    public class ShowDynamicContentActivity : Activity
    {

        /// <summary>
        /// Holds the article being shown: Title, Author and Line come from the feed, and VideoURL1
        /// comes from the intent.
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
        /// One instance is shared by OnCreate, LoadArticleContent and UpdateUI, so the video link
        /// set before the download survives the parse, which fills this same object.
        /// </summary>
        ArticleContent articlecontent = new ArticleContent();
        private const int BufferSize = 1024;

        protected override void OnCreate(Bundle bundle)
        {
            
            base.OnCreate(bundle);

            try
            {
                // The layout must be set first, because every FindViewById here and in the later
                // callbacks looks inside it.
                SetContentView(Resource.Layout.ShowDynamicContentLayout);
                progress = FindViewById<ProgressBar>(Resource.Id.progressBar1);

                string topictitle = Intent.GetStringExtra("topictitle");
                string articleUrl = Intent.GetStringExtra("articleUrl");
                string videolink  = Intent.GetStringExtra("videolink");
                string subtitle = Intent.GetStringExtra("subtitle");
                string description = Intent.GetStringExtra("description");
                string imageurl = Intent.GetStringExtra("imageurl");

                // Stored before the download starts so that UpdateUI can put it behind the link
                // text.
                articlecontent.VideoURL1 = videolink;

                ImageView articleImage = (ImageView)FindViewById(Resource.Id.Articleimage);
                // The image is fetched off the UI thread, while the article downloads, and shown on it.
                ThreadPool.QueueUserWorkItem(state =>
                {
                    Bitmap image = GetWebImage.GetImage(this, imageurl, 100, 200);
                    RunOnUiThread(() => articleImage.SetImageBitmap(image));
                });
                // Returns at once; the work continues in webreq_OpenReadCompleted and then in the
                // chained read callbacks.
                AddDynamicContentGroup(articleUrl);

            }
            catch (Exception ex)
            {
                // Only failures raised synchronously above land here, such as a missing or
                // malformed articleUrl rejected by the Uri constructor; later download errors go
                // through ShowError.
                Toast.MakeText(this, "error:" + ex.Message, ToastLength.Short).Show();
            }


        }

        /// <summary>
        /// Copies each Atom entry's title, author and line child values into the shared
        /// articlecontent, so with several entries the last one wins and with none the fields keep
        /// their earlier values. A missing child element makes Element return null, so reading its
        /// Value throws. sourceType 0 also records base URI information and sourceType 1 parses
        /// plainly.
        /// </summary>
        public ArticleContent LoadArticleContent(string xmlText, int sourceType)
        {
            XDocument xdoc = null;
            if (sourceType == 0)
            {
                 // If sourceType is not 0 or 1, xdoc stays null and xdoc.Root throws.
                 xdoc = XDocument.Parse(xmlText, LoadOptions.SetBaseUri);
            }
            else if (sourceType == 1)
            {
                xdoc = XDocument.Parse(xmlText);
            }
            
            XNamespace atom = "http://www.w3.org/2005/Atom";

            var items = xdoc.Root.Elements(atom + "entry")
                .Select(xentry => new { Title = xentry.Element(atom + "title").Value, Author = xentry.Element(atom + "author").Value, Line = xentry.Element(atom + "line").Value });

            foreach (var item in items)
            {
                articlecontent.Title = item.Title;
                articlecontent.Author = item.Author;
                articlecontent.Line = item.Line;

            }

            return articlecontent;
        }

        ProgressBar progress;

        #region State Fetching
        /// <summary>State Fetching</summary>
        public class RequestState
        {
            // This class stores the State of the request.
            const int BufferSize = 1024;
            /// <summary>
            /// Text decoded so far, appended chunk by chunk until the stream ends.
            /// </summary>
            public StringBuilder RequestData;
            /// <summary>
            /// This one buffer is reused for every read, so each chunk must be decoded before the
            /// next BeginRead overwrites it.
            /// </summary>
            public byte[] BufferRead;
            public Stream ResponseStream;
            // Create Decoder for appropriate enconding type.
            public Decoder StreamDecode =
                        Encoding.UTF8.GetDecoder();

            public RequestState()
            {
                BufferRead = new byte[BufferSize];
                RequestData = new StringBuilder(String.Empty);
                ResponseStream = null;
            }
        }
        #endregion

        /// <summary>
        /// Starts the read loop. The state object rides along with each BeginRead as AsyncState,
        /// which lets ReadCallBack find the buffer, the stream and the text gathered so far.
        /// </summary>
        void RespCallback(Stream responseStream)
        {

            try
            {
                // Create the state object.
                RequestState rs = new RequestState();

                // Put the response stream into the RequestState object.
                rs.ResponseStream = responseStream;

                // Begin reading the reponse stream.
                responseStream.
                                    BeginRead(rs.BufferRead, 0, BufferSize,
                                    new AsyncCallback(ReadCallBack), rs);
            }
            catch (Exception ex)
            {
                // Only failures in starting the first read land here. ReadCallBack catches its
                // own.
                String msg = ex.Message;
                TextView textView = FindViewById<TextView>(Resource.Id.articleheading);
                textView.Text = msg;
            }
        }

        /// <summary>
        /// Called once per completed read. It decodes the chunk and starts the next read, so the
        /// reads form a chain that ends when EndRead returns 0.
        /// </summary>
        private void ReadCallBack(IAsyncResult asyncResult)
        {

            // Get the RequestState object from the async result.
            RequestState rs = (RequestState)asyncResult.AsyncState;

            // Retrieve the ResponseStream that was set in the RequestState
            // object.
            Stream responseStream = rs.ResponseStream;
            try
            {
                // Read the ressult bytes from the responce stream.
                int read = responseStream.EndRead(asyncResult);
                if (read > 0)
                {

                    // Using the same rs.StreamDecode for every chunk keeps an incomplete UTF-8
                    // sequence at the end of one chunk and completes it with the next, which a
                    // fresh decode per chunk would garble.
                    char[] charBuffer = new char[BufferSize];
                    int len =
                      rs.StreamDecode.GetChars(rs.BufferRead, 0, read, charBuffer, 0);
                    String str = new String(charBuffer, 0, len);
                    rs.RequestData.Append(str);
                    // Continue reading data until 
                    // responseStream.EndRead returns 0.
                    responseStream.BeginRead(
                        rs.BufferRead, 0, BufferSize,
                        new AsyncCallback(ReadCallBack), rs);
                }
                else
                {
                    responseStream.Close();

                    // An empty body is not parsed, and UpdateUI does not run.
                    if (rs.RequestData.Length > 0)
                    {
                        string strContent = rs.RequestData.ToString();
                        // The returned object is the same articlecontent instance, so VideoURL1
                        // from the intent is kept.
                        articlecontent = LoadArticleContent(strContent, 0);
                        // This callback runs off the UI thread, so the views are only touched
                        // through RunOnUiThread.
                        this.RunOnUiThread(UpdateUI);


                    }

                }
            }
            catch (Exception ex)
            {
                // A failed read or a feed that does not parse ends the download.
                responseStream.Close();
                RunOnUiThread(() => ShowError(ex));
            }

        }

        /// <summary>Shows why the article could not be had, and stops the progress bar.</summary>
        private void ShowError(Exception ex)
        {
            Toast.MakeText(this, "error:" + ex.Message, ToastLength.Short).Show();
            progress.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Runs on the UI thread after a successful parse and shows the shared article.
        /// </summary>
        private void UpdateUI()
        {
            TextView textView = FindViewById<TextView>(Resource.Id.articleheading);
            textView.Text = "Title: " + articlecontent.Title;

            SpannableString str = new SpannableString("Click here to watch the related video.");

            // Characters 6 to 10 (end exclusive) cover the word "here", since "Click" and the
            // space take positions 0 to 5, so only that word is bold and linked to VideoURL1.
            str.SetSpan(new StyleSpan(Android.Graphics.TypefaceStyle.Bold), 6, 6 + 4, SpanTypes.ExclusiveExclusive);
            str.SetSpan(new URLSpan(articlecontent.VideoURL1), 6, 6 + 4, SpanTypes.ExclusiveExclusive);

            TextView videoLink = (TextView)FindViewById(Resource.Id.viewalltxt);
            videoLink.TextFormatted =  str;
            // Without LinkMovementMethod the URLSpan is drawn, but tapping it does nothing.
            videoLink.MovementMethod = LinkMovementMethod.Instance;

            TextView AuthorName = FindViewById<TextView>(Resource.Id.AuthorName);
            AuthorName.Text = "Author: " + articlecontent.Author;

            TextView description = FindViewById<TextView>(Resource.Id.descrption);

            // Sizes are in scaled pixels, so the user's system font scale also applies; any value
            // other than the three names keeps the size from the layout.
            switch (MainActivity.FONT_SIZE)
            {
                case "Small":
                    {
                        description.SetTextSize(ComplexUnitType.Sp, 8);
                        break;
                    }
                case "Medium":
                    {
                        description.SetTextSize(ComplexUnitType.Sp, 10);
                        break;
                    }
                case "Large":
                    {
                        description.SetTextSize(ComplexUnitType.Sp, 13);
                        break;
                    }
            }
            description.Text = articlecontent.Line;
            // Hiding the progress bar last marks the view as fully filled.
            progress.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Starts the download without blocking. The handler is attached before OpenReadAsync so
        /// the completion cannot be missed, and a null or malformed url throws here, in the caller.
        /// </summary>
        public void AddDynamicContentGroup(string url)
        {
            WebClient webreq = new System.Net.WebClient();
            webreq.OpenReadCompleted += new OpenReadCompletedEventHandler(webreq_OpenReadCompleted);
            webreq.OpenReadAsync(new Uri(url));
        }




        /// <summary>
        /// The client is disposed here, while the result stream is closed later by ReadCallBack
        /// when reading ends or fails.
        /// </summary>
        public void webreq_OpenReadCompleted(object sender, OpenReadCompletedEventArgs e)
        {
            ((WebClient)sender).Dispose();
            // e.Result throws if the download failed; the failure is shown instead.
            if (e.Error != null)
            {
                ShowError(e.Error);
                return;
            }
            Stream responseStream = e.Result;

            RespCallback(responseStream);
        }



    }
}
