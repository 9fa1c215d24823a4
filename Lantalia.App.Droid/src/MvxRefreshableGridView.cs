/*
 * Binds a pull-to-refresh grid view to MvvmCross: an IMvxAdapter supplies cells from ItemsSource
 * using the item template named in the layout attributes, and item click and long-click gestures
 * run bound commands with the tapped item. ItemsSource and ItemTemplateId forward to the current
 * adapter, and replacing the adapter carries both over to the new one.
 */
using System.Collections;
using System.Collections.Generic;
using Android.Content;
using Android.Util;
using Android.Widget;
using MvvmCross.Platform;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.Droid.Views;

namespace Lantalia.App.Droid
{
    public class MvxRefreshableGridView : PullToRefresharp.Android.Widget.GridView
    {
	    private System.Windows.Input.ICommand _itemClick;
	    private System.Windows.Input.ICommand _itemLongClick;
	    private bool _itemClickOverloaded;
	    private bool _itemLongClickOverloaded;

	    public MvxRefreshableGridView(Context context, IAttributeSet attrs, IMvxAdapter adapter)
            : base(context, attrs)
	    {
	    	// With no adapter the constructor sets neither template nor adapter, and ItemsSource
	    	// and ItemTemplateId then have no adapter to reach.
	    	if (adapter == null){
		    	return;
	    	}

		    var itemTemplateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);
	    	adapter.ItemTemplateId = itemTemplateId;
		    Adapter = adapter;
	    }

	    public MvxRefreshableGridView(Context context, IAttributeSet attrs)
		    : this(context, attrs, new MvxAdapter(context))
	    {
		    
	    }

	    public IMvxAdapter Adapter
        {
		    get { return base.Adapter as IMvxAdapter; }
		    set {
			    var previousAdapter = Adapter;
			    if (ReferenceEquals(previousAdapter, value))
				    return;

			    // Copying source and template keeps the grid's content when one adapter replaces
			    // another; a first assignment or a change to null copies nothing.
			    if (previousAdapter != null && value != null)
			    {
				    value.ItemsSource = previousAdapter.ItemsSource;
				    value.ItemTemplateId = previousAdapter.ItemTemplateId;
			    }
				
			    base.Adapter = value;
		    }
	    }

	    public System.Windows.Input.ICommand ItemClick
        {
    		get { return _itemClick; }
	    	set {
		    	_itemClick = value;
    			// Setting null leaves any earlier handler attached; clicks then reach
    			// ExecuteCommandOnItem with a null command and do nothing.
    			if (_itemClick != null)
		    	{
				    EnsureItemClickOverloaded();
			    }
		    }
	    }

	    public System.Windows.Input.ICommand ItemLongClick
        {
		    get { return _itemLongClick; }
		    set {
			    _itemLongClick = value;
			    if (_itemLongClick != null)
			    {
				    EnsureItemLongClickOverloaded();
			    }
		    }
	    }

	    /// <summary>
	    /// MvvmCross sets this property to null when the binding is cleared.
	    /// </summary>
	    [MvxSetToNullAfterBinding]
	    public IEnumerable ItemsSource
        {
		    get { return Adapter.ItemsSource; }
		    set { Adapter.ItemsSource = value; }
	    }

	    public int ItemTemplateId
        {
		    get { return Adapter.ItemTemplateId; }
		    set { Adapter.ItemTemplateId = value; }
	    }

	    private void EnsureItemClickOverloaded()
	    {
		    // The flag hooks the base event at most once; the handler reads ItemClick when it
		    // fires, so later command changes take effect without rewiring.
		    if (_itemClickOverloaded)
			    return;

		    _itemClickOverloaded = true;
		    base.ItemClick += (sender, args) => ExecuteCommandOnItem(ItemClick, args.Position);
	    }

	    private void EnsureItemLongClickOverloaded()
	    {
		    if (_itemLongClickOverloaded)
			    return;

		    _itemLongClickOverloaded = true;
		    base.ItemLongClick += (sender, args) => ExecuteCommandOnItem(ItemLongClick, args.Position);
	    }
	    protected virtual void ExecuteCommandOnItem(System.Windows.Input.ICommand command, int position)
        {
		    if (command == null)
			    return;
		    // Runs only when the position maps to a non-null item and the command accepts it; the
		    // item, not the position, is the parameter.
		    var item = Adapter.GetRawItem(position);
		    if (item == null)
			    return;
		    if (!command.CanExecute(item))
			    return;
		    command.Execute(item);
	    }

    }
}
