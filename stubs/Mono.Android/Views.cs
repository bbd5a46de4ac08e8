// Stand-in for Android.Views and Android.Widget of Mono.Android: views that hold their state, built
// from the app's layout files by the layout inflater.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Util;
using Android.Views;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0, Invisible = 4, Gone = 8
    }

    public class View
    {
        ViewStates visibility;

        public int Id { get; set; }
        public Java.Lang.Object Tag { get; set; }

        public ViewStates Visibility
        {
            get => visibility;
            set
            {
                Android.App.ActivityHost.CheckThread();
                visibility = value;
            }
        }

        public event EventHandler Click;

        public virtual bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }

        public virtual View FindViewById(int id) => Id == id ? this : null;
        public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;
    }

    public class ViewGroup : View
    {
        internal readonly List<View> Children = new List<View>();

        public override View FindViewById(int id) =>
            base.FindViewById(id) ?? Children.Select(child => child.FindViewById(id)).FirstOrDefault(found => found != null);
    }

    public class LayoutInflater
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

        /// <summary>Builds the views of Resources/layout/NAME.axml, NAME being the id's name in the app's Resource.Layout.</summary>
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            string name = ResourceTable.Name("Layout", resource);
            View view = Build(XElement.Load(ResourceTable.File("Resources", "layout", name + ".axml")));
            if (!attachToRoot || root == null)
                return view;
            root.Children.Add(view);
            return root;
        }

        static View Build(XElement element)
        {
            View view = (View)Activator.CreateInstance(typeof(View).Assembly.GetType("Android.Widget." + element.Name.LocalName, true));
            // Only the tag name and android:id are read; every other attribute, such as text,
            // visibility or sizes, is ignored, unlike in Android's inflater.
            string id = (string)element.Attribute(android + "id");
            if (id != null)
                view.Id = ResourceTable.Id("Id", id.Substring(id.IndexOf('/') + 1));
            foreach (XElement child in element.Elements())
                ((ViewGroup)view).Children.Add(Build(child));
            return view;
        }
    }

    public interface IMenuItem
    {
        int ItemId { get; }
    }

    public interface IMenu
    {
        IMenuItem Add(int groupId, int itemId, int order, string title);
    }

    class Menu : IMenu
    {
        internal readonly List<MenuItem> Items = new List<MenuItem>();

        public IMenuItem Add(int groupId, int itemId, int order, string title)
        {
            MenuItem item = new MenuItem { ItemId = itemId, Title = title };
            Items.Add(item);
            return item;
        }
    }

    class MenuItem : IMenuItem
    {
        public int ItemId { get; set; }
        internal string Title;
    }
}

namespace Android.Widget
{
    public class LinearLayout : ViewGroup
    {
    }

    public class ProgressBar : View
    {
    }

    public class TextView : View
    {
        public enum BufferType
        {
            Normal, Spannable, Editable
        }

        public string Text
        {
            get => TextFormatted.ToString();
            set => TextFormatted = new SpannableString(value ?? "");
        }

        SpannableString textFormatted = new SpannableString("");

        public SpannableString TextFormatted
        {
            get => textFormatted;
            set
            {
                Android.App.ActivityHost.CheckThread();
                textFormatted = value;
            }
        }

        public LinkMovementMethod MovementMethod { get; set; }
        public float TextSize { get; private set; } = 14;
        public ComplexUnitType TextSizeUnit { get; private set; } = ComplexUnitType.Sp;

        public void SetText(string text, BufferType type) => Text = text;

        /// <summary>
        /// Only records the unit and the number, so TextSize reads back the given value (10 for Pt
        /// 10), whereas Android's getTextSize returns the size converted to pixels.
        /// </summary>
        public void SetTextSize(ComplexUnitType unit, float size)
        {
            TextSizeUnit = unit;
            TextSize = size;
        }

        /// <summary>Runs the Click handlers; with a link movement method, a linked span opens in the browser.</summary>
        public override bool PerformClick()
        {
            bool handled = base.PerformClick();
            URLSpan link = TextFormatted.Spans.Select(span => span.What).OfType<URLSpan>().FirstOrDefault();
            if (MovementMethod == null || link == null)
                return handled;
            Android.App.ActivityHost.Browse(link.URL);
            return true;
        }
    }

    public class ImageView : View
    {
        public Bitmap Bitmap { get; private set; }

        /// <summary>The name of the drawable shown, if one is.</summary>
        public string Drawable { get; private set; }

        public void SetImageBitmap(Bitmap bm)
        {
            Android.App.ActivityHost.CheckThread();
            Bitmap = bm;
            Drawable = null;
        }

        public void SetImageResource(int resId)
        {
            Android.App.ActivityHost.CheckThread();
            Drawable = resId == 0 ? null : ResourceTable.Name("Drawable", resId);
            Bitmap = Drawable == null ? null : BitmapFactory.DecodeFile(ResourceTable.File("Resources", "drawable", Drawable + ".png"));
        }
    }

    public abstract class BaseAdapter
    {
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
        public virtual int ViewTypeCount => 1;
        public virtual int GetItemViewType(int position) => 0;
    }

    public class ArrayAdapter<T> : BaseAdapter
    {
        readonly IList<T> objects;

        /// <summary>
        /// context and textViewResourceId are ignored; rows are always plain TextViews.
        /// </summary>
        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects)
        {
            this.objects = objects;
        }

        public override int Count => objects.Count;
        public override Java.Lang.Object GetItem(int position) => new Java.Lang.Object(objects[position]);
        public override long GetItemId(int position) => position;

        /// <summary>The framework's one-line item layouts are a single TextView.</summary>
        public override View GetView(int position, View convertView, ViewGroup parent) =>
            new TextView { Text = objects[position].ToString() };
    }

    /// <summary>A list of rows that its adapter makes, each made once, when first shown.</summary>
    public class AdapterView : ViewGroup
    {
        readonly Dictionary<int, View> rows = new Dictionary<int, View>();
        BaseAdapter adapter;

        public class ItemClickEventArgs : EventArgs
        {
            public int Position { get; internal set; }
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            public int Position { get; internal set; }
        }

        public BaseAdapter Adapter
        {
            get => adapter;
            set
            {
                adapter = value;
                rows.Clear();
            }
        }

        /// <summary>
        /// index is the adapter position, and the row is made on first request and then cached,
        /// whereas Android's GetChildAt counts only laid-out children from the first visible one.
        /// </summary>
        public View GetChildAt(int index)
        {
            if (!rows.TryGetValue(index, out View row))
                rows[index] = row = adapter.GetView(index, null, this);
            return row;
        }
    }

    public class ListView : AdapterView
    {
        public event EventHandler<ItemClickEventArgs> ItemClick;

        public bool PerformItemClick(int position)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs { Position = position });
            return ItemClick != null;
        }
    }

    public class Spinner : AdapterView
    {
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        /// <summary>
        /// Raises ItemSelected at once for any position, even the current one, and nothing fires on
        /// first display, where Android reports the initial selection after layout.
        /// </summary>
        public void SetSelection(int position) => ItemSelected?.Invoke(this, new ItemSelectedEventArgs { Position = position });
    }

    public enum ToastLength
    {
        Short, Long
    }

    public class Toast
    {
        readonly string text;

        Toast(string text)
        {
            this.text = text;
        }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public void Show() => Android.App.ActivityHost.ShowToast(text);
    }
}
