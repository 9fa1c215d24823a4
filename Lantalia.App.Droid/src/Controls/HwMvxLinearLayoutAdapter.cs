/*
 * Lets MvvmCross item templates report taps. GetView registers the adapter itself as the click
 * listener of every item view it returns. OnClick then reads the tapped view's bound data context
 * and raises OnItemClick with it.
 */
using Android.Content;
using Android.Views;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform.Core;

namespace Lantalia.App.Droid.Controls
{
    public class HwMvxLinearLayoutAdapter : MvxAdapterWithChangedEvent, View.IOnClickListener
    {
        public delegate void ItemClickDelegate(object item);

        public event ItemClickDelegate OnItemClick;

        public HwMvxLinearLayoutAdapter(Context context) : base(context)
        {
        }

        public void OnClick(View v)
        {
            // Views that are not MvvmCross data consumers have no bound item, so the tap is
            // ignored and no event fires.
            if (v is IMvxDataConsumer dataConsumer)
            {
                OnItemClick?.Invoke(dataConsumer.DataContext);
            }
        }

        protected override View GetView(int position, View convertView, ViewGroup parent, int templateId)
        {
            var view = base.GetView(position, convertView, parent, templateId);
            view.SetOnClickListener(this);
            return view;
        }
    }
}
