// Stand-in for Android.Graphics, Android.Text, Java.Lang and Java.Net of Mono.Android: bitmaps decoded
// and scaled by System.Drawing (libgdiplus), styled text, and URLs opened through System.Net.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Net;
using System.Threading;
using Android.Graphics;

namespace Java.Lang
{
    public class Object
    {
        readonly object value;

        public Object()
        {
        }

        internal Object(object value)
        {
            this.value = value;
        }

        public static implicit operator Object(int value) => new Object(value);
        public static explicit operator int(Object value) => (int)value.value;

        public override string ToString() => value?.ToString() ?? base.ToString();
    }
}

namespace Java.Net
{
    public class URL
    {
        readonly Uri uri;

        public URL(string spec)
        {
            uri = new Uri(spec);
        }

        /// <summary>
        /// The whole body; the connection goes back at once, as Java's does not hold one per open stream.
        /// As Android does, it refuses the UI thread; here every URL counts as the network.
        /// </summary>
        public Stream OpenStream()
        {
            if (Android.App.ActivityHost.OnUiThread)
                throw new InvalidOperationException("NetworkOnMainThreadException");
            Interlocked.Increment(ref Android.App.ActivityHost.Fetching);
            try
            {
                using (WebResponse response = WebRequest.Create(uri).GetResponse())
                {
                    MemoryStream body = new MemoryStream();
                    response.GetResponseStream().CopyTo(body);
                    body.Position = 0;
                    return body;
                }
            }
            finally
            {
                Interlocked.Decrement(ref Android.App.ActivityHost.Fetching);
            }
        }
    }
}

namespace Android.Graphics
{
    public enum TypefaceStyle
    {
        Normal, Bold, Italic, BoldItalic
    }

    public struct Color
    {
        readonly int argb;

        Color(int argb)
        {
            this.argb = argb;
        }

        public static Color Argb(int alpha, int red, int green, int blue) => new Color(alpha << 24 | red << 16 | green << 8 | blue);

        public int ToArgb() => argb;
    }

    public class Matrix
    {
        internal float ScaleX = 1, ScaleY = 1;

        /// <summary>
        /// Only scale is kept, and CreateBitmap applies ScaleX and ScaleY alone, unlike Android's
        /// full affine Matrix.
        /// </summary>
        public bool PostScale(float sx, float sy)
        {
            ScaleX *= sx;
            ScaleY *= sy;
            return true;
        }
    }

    public sealed class Bitmap
    {
        readonly System.Drawing.Bitmap image;

        internal Bitmap(System.Drawing.Bitmap image)
        {
            this.image = image;
        }

        public int Width => image.Width;
        public int Height => image.Height;

        /// <summary>The part x, y, width, height of the source, scaled by the matrix.</summary>
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
        {
            System.Drawing.Bitmap scaled = new System.Drawing.Bitmap(
                Math.Max(1, (int)Math.Round(width * m.ScaleX)), Math.Max(1, (int)Math.Round(height * m.ScaleY)));
            using (System.Drawing.Graphics canvas = System.Drawing.Graphics.FromImage(scaled))
            {
                canvas.InterpolationMode = filter ? InterpolationMode.HighQualityBilinear : InterpolationMode.NearestNeighbor;
                canvas.DrawImage(source.image, new Rectangle(0, 0, scaled.Width, scaled.Height), x, y, width, height, GraphicsUnit.Pixel);
            }
            return new Bitmap(scaled);
        }
    }

    public static class BitmapFactory
    {
        /// <summary>Null when the stream holds no image that can be decoded, as on Android.</summary>
        public static Bitmap DecodeStream(Stream stream)
        {
            MemoryStream bytes = new MemoryStream();
            stream.CopyTo(bytes);
            try
            {
                using (Image image = Image.FromStream(bytes))
                    return new Bitmap(new System.Drawing.Bitmap(image));
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        public static Bitmap DecodeFile(string pathName)
        {
            using (Stream stream = File.OpenRead(pathName))
                return DecodeStream(stream);
        }
    }
}

namespace Android.Text
{
    public enum SpanTypes
    {
        ExclusiveExclusive = 33
    }

    public class SpannableString
    {
        readonly string text;

        public SpannableString(string source)
        {
            text = source;
        }

        public List<(Java.Lang.Object What, int Start, int End)> Spans { get; } = new List<(Java.Lang.Object, int, int)>();

        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            if (start < 0 || start > end || end > text.Length)
                throw new IndexOutOfRangeException("setSpan (" + start + " ... " + end + ") ends beyond length " + text.Length);
            Spans.Add((what, start, end));
        }

        public override string ToString() => text;
    }
}

namespace Android.Text.Style
{
    public class StyleSpan : Java.Lang.Object
    {
        public StyleSpan(TypefaceStyle style)
        {
            Style = style;
        }

        public TypefaceStyle Style { get; }
    }

    public class URLSpan : Java.Lang.Object
    {
        public URLSpan(string url)
        {
            URL = url;
        }

        public string URL { get; }
    }

    public class ForegroundColorSpan : Java.Lang.Object
    {
        public ForegroundColorSpan(Android.Graphics.Color color)
        {
            ForegroundColor = color.ToArgb();
        }

        public int ForegroundColor { get; }
    }
}

namespace Android.Text.Method
{
    public class LinkMovementMethod
    {
        public static LinkMovementMethod Instance { get; } = new LinkMovementMethod();
    }
}
