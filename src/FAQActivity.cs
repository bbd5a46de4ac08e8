/*
 * Fills the FAQ layout with three fixed question-and-answer pairs and sizes all six text views
 * from MainActivity.FONT_SIZE. Each pair is a title view and a content view that are set
 * independently.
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
    public class FAQActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.FAQlayout);
            // The verbatim string ends with a line break, so each title carries a trailing newline
            // into its TextView. This puts a blank line between it and the views below.
            string faq1Title = @"How can I change the font size?
";
            // This is a verbatim string, so the line breaks and the indented option list are shown
            // as written, including the trailing spaces at line ends.
            string faq1Line = @"Select the application menu at the bottom of the page. 
Choose 'Settings'. 
In the 'Settings' page choose one of the font size option that best suites your needs. 
Available options are:

- Small
- Medium
- Large";
            string faq2Title = @"How do I enable notifications?
";
            string faq2Line = @"Select the application menu at the bottom of the page. 
Choose 'Settings'. 
In the 'Settings' page use the selector to enable notifications.";
            string faq3Title = @"Are my posted questions public?
";
            string faq3Line = @"We value your privacy. The questions you share with us are private and will not be shared anywhere.
Additionally, your identity is never revealed to us. We simply get a GUID (Collection of numbers) representing the phone device ID for the specific Concept of Islam app. This is how we can identify every user uniquely. Your name, phone number or any of your private information are not available to us and will not be shared with the developer of this app.
Rest assured that we only seek to provide you with the best answers to the best of our ability without requiring you to reveal your identity to us.";

            // The views pair up as title1 with Content1, title2 with Content2, and title3 with
            // Content3. The odd-numbered variables hold titles and the even-numbered ones hold
            // answers.
            TextView tv1 = FindViewById<TextView>(Resource.Id.title1);
            TextView tv2 = FindViewById<TextView>(Resource.Id.Content1);
            TextView tv3 = FindViewById<TextView>(Resource.Id.title2);
            TextView tv4 = FindViewById<TextView>(Resource.Id.Content2);
            TextView tv5 = FindViewById<TextView>(Resource.Id.title3);
            TextView tv6 = FindViewById<TextView>(Resource.Id.Content3);

            // The text is assigned before sizing. The order does not matter, because setting the
            // size does not touch the text.
            tv1.Text = faq1Title;
            tv3.Text = faq2Title;
            tv5.Text = faq3Title;
            tv2.Text = faq1Line;
            tv4.Text = faq2Line;
            tv6.Text = faq3Line;

            // All six views get the same size: 8, 10 or 13 points for Small, Medium or Large. Any
            // other FONT_SIZE value, or null, skips every case and keeps the sizes from the FAQ
            // layout.
            switch (MainActivity.FONT_SIZE)
            {
                case "Small":
                    tv1.SetTextSize(ComplexUnitType.Pt, 8);
                    tv2.SetTextSize(ComplexUnitType.Pt, 8);
                    tv3.SetTextSize(ComplexUnitType.Pt, 8);
                    tv4.SetTextSize(ComplexUnitType.Pt, 8);
                    tv5.SetTextSize(ComplexUnitType.Pt, 8);
                    tv6.SetTextSize(ComplexUnitType.Pt, 8);
                    break;
                case "Medium":
                    tv1.SetTextSize(ComplexUnitType.Pt, 10);
                    tv2.SetTextSize(ComplexUnitType.Pt, 10);
                    tv3.SetTextSize(ComplexUnitType.Pt, 10);
                    tv4.SetTextSize(ComplexUnitType.Pt, 10);
                    tv5.SetTextSize(ComplexUnitType.Pt, 10);
                    tv6.SetTextSize(ComplexUnitType.Pt, 10);
                    break;
                case "Large":
                    tv1.SetTextSize(ComplexUnitType.Pt, 13);
                    tv2.SetTextSize(ComplexUnitType.Pt, 13);
                    tv3.SetTextSize(ComplexUnitType.Pt, 13);
                    tv4.SetTextSize(ComplexUnitType.Pt, 13);
                    tv5.SetTextSize(ComplexUnitType.Pt, 13);
                    tv6.SetTextSize(ComplexUnitType.Pt, 13);
                    break;
            }
        }
    }
}
