/*
 * Shows a spinner of three size names and writes the chosen name into the static
 * MainActivity.FONT_SIZE on each selection; nothing stores it, so the choice lasts only as long as
 * the process.
 */
using Android.App;
using Android.OS;
using Android.Widget;

namespace Android.ConceptofIslam.App
{
    /// <summary>
    /// Sets the font size that every screen reads from MainActivity.FONT_SIZE.
    /// </summary>
    [Activity(Label = "Concept of Islam")]
    public class SettingsActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.Settings);
            string[] sizes = { "Small", "Medium", "Large" };
            Spinner spinner = FindViewById<Spinner>(Resource.Id.spinner);
            spinner.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerItem, sizes);
            spinner.ItemSelected += (sender, e) => MainActivity.FONT_SIZE = sizes[e.Position];
        }
    }
}
