/*
 * Downloads an image from a URL and scales it to an exact width and height. On any failure it
 * shows the error message in a toast and returns null.
 */
using System;
using System.IO;

using Android.Content;

using Android.App;
using Android.Graphics;
using Android.Widget;

namespace Android.ConceptofIslam.App
{
    public class GetWebImage
    {
       public static Android.Graphics.Bitmap GetImage(Android.Content.Context context, string strurl, int newWidth, int newHeight)
        {
            Bitmap bmImg;
            try
            {
                Java.Net.URL url = new Java.Net.URL(strurl);
                Bitmap image;
                using (Stream inputstream = url.OpenStream())
                    image = BitmapFactory.DecodeStream(inputstream);
                int width = image.Width;
                int height = image.Height;

                // The two axes are scaled independently, so the aspect ratio is not kept. For
                // example, a 200x400 source scaled to 100x100 gets factors of 0.5 and 0.25.
                float scaleWidth = ((float)newWidth) / width;
                float scaleHeight = ((float)newHeight) / height;

                Matrix matrix = new Matrix();
                matrix.PostScale(scaleWidth, scaleHeight);

                // The final true argument turns on bitmap filtering while the matrix is applied.
                bmImg = Bitmap.CreateBitmap(image, 0, 0, width, height, matrix, true);

            }
            catch (Exception ex)
            {
                // The toast is shown on the UI thread, as callers fetch off it.
                ((Activity)context).RunOnUiThread(() =>
                {
                    Toast tst = Toast.MakeText(context, "error:" + ex.Message, ToastLength.Short);
                    tst.Show();
                });
                // Callers get null on failure. For example, CustomQuranListAdapter passes it
                // straight to SetImageBitmap.
                return null;
            }
            return bmImg;
        }
    }
}
