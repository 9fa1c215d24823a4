// Stands in for CrossUI.Droid (the Android dialog elements of CrossUI: CrossUI.Droid,
// .Dialog, .Dialog.Elements): nothing is drawn. A root holds sections of elements; elements keep
// their captions, values and commands; the dialog adapter lists a root's sections and elements
// in a list view, and a tap on a row selects its element.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Input;
using Android.Content;
using Android.Views;
using Android.Widget;
using CrossUI.Droid.Dialog.Elements;

namespace CrossUI.Droid.Dialog.Elements
{
    public abstract class Element : Java.Lang.Object
    {
        protected Element(string caption)
        {
            Caption = caption;
        }

        protected Element(string caption, string layoutName) : this(caption)
        {
            LayoutName = layoutName;
        }

        public string Caption { get; set; }

        public string LayoutName { get; set; }

        public Element Parent { get; set; }

        /// <summary>The context of the last view made for the element.</summary>
        public Context Context { get; set; }

        public View GetView(Context context, ViewGroup parent)
        {
            Context = context;
            return GetViewImpl(context, parent);
        }

        /// <summary>
        /// Every element gets an empty LinearLayout here, whatever its LayoutName. The real library
        /// inflates the layout that LayoutName names. So EntryElement finds no label or entry in
        /// its cell and fills in nothing.
        /// </summary>
        protected virtual View GetViewImpl(Context context, ViewGroup parent) => new LinearLayout(context);

        /// <summary>A tap on the element's row.</summary>
        public virtual void Selected()
        {
        }
    }

    public abstract class ValueElement : Element
    {
        protected ValueElement(string caption, string layoutName) : base(caption, layoutName)
        {
        }

        public event EventHandler ValueChanged;

        protected void OnValueChanged() => ValueChanged?.Invoke(this, EventArgs.Empty);
    }

    public class StringElement : Element
    {
        public StringElement(string caption, string value, string layoutName) : base(caption, layoutName)
        {
            Value = value;
        }

        public string Value { get; set; }

        public ICommand SelectedCommand { get; set; }

        public override void Selected()
        {
            if (SelectedCommand != null && SelectedCommand.CanExecute(null))
                SelectedCommand.Execute(null);
        }
    }

    public class EntryElement : ValueElement
    {
        string value;

        public EntryElement(string caption, string hint, string value, string layoutName) : base(caption, layoutName)
        {
            Hint = hint;
            this.value = value;
        }

        public string Hint { get; set; }

        public string Value
        {
            get => value;
            set
            {
                if (this.value == value)
                    return;
                this.value = value;
                OnValueChanged();
            }
        }

        protected override View GetViewImpl(Context context, ViewGroup parent)
        {
            var cell = base.GetViewImpl(context, parent);
            UpdateDetailDisplay(cell);
            return cell;
        }

        protected virtual void UpdateDetailDisplay(View cell)
        {
            DroidResources.DecodeStringEntryLayout(Context, cell, out var label, out var entry);
            if (label != null)
                label.Text = Caption;
            if (entry != null)
                entry.Text = Value;
        }
    }

    public class Section : Element, IEnumerable<Element>
    {
        public Section() : base(null)
        {
        }

        public Section(string caption) : base(caption)
        {
        }

        public List<Element> Elements { get; } = new List<Element>();

        public void Add(Element element)
        {
            element.Parent = this;
            Elements.Add(element);
            HandleElementsChangedEvent();
        }

        /// <summary>Tells the root that the section's elements changed.</summary>
        protected void HandleElementsChangedEvent()
        {
            foreach (var element in Elements)
                element.Parent = this;
            (Parent as RootElement)?.OnChanged();
        }

        public IEnumerator<Element> GetEnumerator() => Elements.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class RootElement : Element, IEnumerable<Section>
    {
        public RootElement() : base(null)
        {
        }

        public RootElement(string caption) : base(caption)
        {
        }

        public List<Section> Sections { get; } = new List<Section>();

        /// <summary>Raised when sections or their elements change.</summary>
        public event EventHandler ValueChanged;

        public void Add(Section section)
        {
            section.Parent = this;
            Sections.Add(section);
            OnChanged();
        }

        internal void OnChanged() => ValueChanged?.Invoke(this, EventArgs.Empty);

        public IEnumerator<Section> GetEnumerator() => Sections.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace CrossUI.Droid.Dialog
{
    /// <summary>Lists each section of a root, then its elements, as the rows of a list view.</summary>
    public class DialogAdapter : BaseAdapter
    {
        readonly Context context;
        ListView listView;

        public DialogAdapter(Context context, RootElement root, ListView listView)
        {
            this.context = context;
            Root = root;
            Root.ValueChanged += OnRootChanged;
            this.listView = listView;
            if (listView != null)
                listView.ItemClick += OnItemClick;
        }

        public RootElement Root { get; }

        public override int Count
        {
            get
            {
                var count = 0;
                foreach (var section in Root.Sections)
                    count += 1 + section.Elements.Count;
                return count;
            }
        }

        public Element ElementAtIndex(int position)
        {
            foreach (var section in Root.Sections)
            {
                if (position == 0)
                    return section;
                if (position <= section.Elements.Count)
                    return section.Elements[position - 1];
                position -= 1 + section.Elements.Count;
            }
            return null;
        }

        public override Java.Lang.Object GetItem(int position) => ElementAtIndex(position);

        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
            => ElementAtIndex(position)?.GetView(context, parent);

        public void ReloadData() => NotifyDataSetChanged();

        public void DeregisterListView()
        {
            Root.ValueChanged -= OnRootChanged;
            if (listView != null)
                listView.ItemClick -= OnItemClick;
            listView = null;
        }

        void OnRootChanged(object sender, EventArgs e) => ReloadData();

        void OnItemClick(object sender, AdapterView.ItemClickEventArgs e) => ElementAtIndex(e.Position)?.Selected();
    }
}

namespace CrossUI.Droid
{
    public static class DroidResources
    {
        /// <summary>The ids of the label and the entry field in an entry element's layout.</summary>
        public const int LabelFieldId = 0x7f0a0001, ValueFieldId = 0x7f0a0002;

        /// <summary>
        /// The two ids are fixed numbers in this stub. The real library looks up the label and
        /// entry ids by name from the app's resources, which it is given at setup.
        /// </summary>
        public static void DecodeStringEntryLayout(Context context, View layout, out TextView label, out EditText value)
        {
            label = layout?.FindViewById<TextView>(LabelFieldId);
            value = layout?.FindViewById<EditText>(ValueFieldId);
        }
    }
}
