/*
 * Shows a fixed description of the app in the Content text view of the About layout. The text size
 * comes from the shared MainActivity.FONT_SIZE setting, which is read once each time the screen is
 * created.
 */
using Android.App;
using Android.Graphics;
using Android.Util;
using Android.Widget;
using Android.OS;
using Android.Content;

namespace Android.ConceptofIslam.App
{
    [Activity(Label = "Concept of Islam")]
    public class AboutActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.About);
            // This is a verbatim string, so its line breaks, blank lines and tab-led dash lines
            // reach the TextView exactly as typed.
            string about = @"Concept of Islam Application provides a simple and direct approach to understanding the main pillars of Islam.

In addition, this application enables you to navigate a rich, dynamic and growing library of video, audio and text to understand the verses of the Quran starting from the very beginning: the Opening chapter (Al-Fatihah).

Furthermore, the Concept of Islam application contains a rich set of bonus videos and text that deal with interesting topics covering some of the main misconceptions in Islam. Such as:
-	Jihad
-	Women in Islam
-	People of the Book

The Concept of Islam application is designed to be used by Muslims and Non-Muslims to better understand the basics of Islam. This app also contains an in depth Quran Explanation sessions by Omar Haddad.
";
            TextView tv = FindViewById<TextView>(Resource.Id.Content);
            // Small, Medium and Large map to 8, 10 and 13 points. Any other value, null included,
            // matches no case and leaves the size that the layout gives.
            switch (MainActivity.FONT_SIZE)
            {
                case "Small":
                    tv.SetTextSize(ComplexUnitType.Pt, 8);
                    break;
                case "Medium":
                    tv.SetTextSize(ComplexUnitType.Pt, 10);
                    break;
                case "Large":
                    tv.SetTextSize(ComplexUnitType.Pt, 13);
                    break;
            }
            tv.Text = about;         
        }



    }
}
