/*
 * Adapts a list of Quran page bitmaps to list rows. Each row is a QuranPages layout whose
 * QuranPageBitmap image view shows the bitmap at that position.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Security.Cryptography;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Android.Text;
using Android.Text.Style;

using GraphicsColor = Android.Graphics.Color;

namespace Android.ConceptofIslam.App
{
    public class ShowArabicQuranList : BaseAdapter
    {
        private Activity context;
        public List<Android.Graphics.Bitmap> bitmaps;
        /// <summary>
        /// The list reference is stored, not copied. Count and GetView read the caller's current
        /// list.
        /// </summary>
        public ShowArabicQuranList(Activity context, List<Android.Graphics.Bitmap> listitems)
        {
            this.context = context;
            this.bitmaps = listitems;
        }

        public override int Count
        {
            get { return this.bitmaps.Count; }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            // Returns the position, not the bitmap. GetItemAtPosition returns the bitmap.
            return position;
        }

        public override long GetItemId(int position)
        {
            return position;
        }


        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            Android.Graphics.Bitmap item = bitmaps[position];
            // The root of the QuranPages layout must be a LinearLayout. Otherwise the as cast
            // gives null and the FindViewById call fails.
            LinearLayout ll = (convertView ??
                                   context.LayoutInflater.Inflate(Resource.Layout.QuranPages, parent, false)) as LinearLayout;
            ImageView img = ll.FindViewById(Resource.Id.QuranPageBitmap) as ImageView;
            // Every bind sets the bitmap again, so a recycled row never keeps the previous page.
            img.SetImageBitmap(item);
            return ll;
        }

        public Android.Graphics.Bitmap GetItemAtPosition(int position)
        {
            return this.bitmaps[position];
        }

    }

}
