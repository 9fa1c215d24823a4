// Stands in for AndroidX.Fragment.App (and AndroidX.Activity's ComponentActivity and back
// dispatcher): Android's part is done here. A fragment manager runs its transactions when they
// are committed: an added fragment is attached, created, asked for its view (put in the
// container view of that id), started and resumed with its host; a removed one is taken down.
// A dialog fragment shows the dialog it creates. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace AndroidX.Activity
{
    public abstract class OnBackPressedCallback : Java.Lang.Object
    {
        protected OnBackPressedCallback(bool enabled) => Enabled = enabled;

        public bool Enabled { get; set; }

        public abstract void HandleOnBackPressed();
    }

    public sealed class OnBackPressedDispatcher : Java.Lang.Object
    {
        readonly List<OnBackPressedCallback> callbacks = new List<OnBackPressedCallback>();
        readonly Action fallback;

        internal OnBackPressedDispatcher(Action fallback) => this.fallback = fallback;

        public void AddCallback(OnBackPressedCallback onBackPressedCallback) => callbacks.Add(onBackPressedCallback);

        /// <summary>The last added enabled callback handles the press, else the activity's own back handling runs.</summary>
        public void OnBackPressed()
        {
            var callback = callbacks.LastOrDefault(c => c.Enabled);
            if (callback != null)
                callback.HandleOnBackPressed();
            else
                fallback();
        }
    }

    public class ComponentActivity : Android.App.Activity
    {
        OnBackPressedDispatcher dispatcher;

        public ComponentActivity()
        {
        }

        protected ComponentActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public OnBackPressedDispatcher OnBackPressedDispatcher => dispatcher ??= new OnBackPressedDispatcher(base.OnBackPressed);

        public override void OnBackPressed() => OnBackPressedDispatcher.OnBackPressed();
    }
}

namespace AndroidX.Fragment.App
{
    public class FragmentActivity : AndroidX.Activity.ComponentActivity
    {
        FragmentManager fragments;

        public FragmentActivity()
        {
        }

        protected FragmentActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public FragmentManager SupportFragmentManager => fragments ??= new FragmentManager(this, null);

        protected override void OnStart()
        {
            base.OnStart();
            SupportFragmentManager.MoveAll(FragmentState.Started);
        }

        protected override void OnResume()
        {
            base.OnResume();
            SupportFragmentManager.MoveAll(FragmentState.Resumed);
        }

        protected override void OnPause()
        {
            SupportFragmentManager.MoveAll(FragmentState.Started);
            base.OnPause();
        }

        protected override void OnStop()
        {
            SupportFragmentManager.MoveAll(FragmentState.Created);
            base.OnStop();
        }

        protected override void OnDestroy()
        {
            SupportFragmentManager.MoveAll(FragmentState.None);
            base.OnDestroy();
        }
    }

    internal enum FragmentState
    {
        None,
        Created,
        Started,
        Resumed
    }

    public class Fragment : Java.Lang.Object
    {
        FragmentManager childFragments;
        internal FragmentState State;

        public Fragment()
        {
        }

        protected Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        internal FragmentManager Manager { get; set; }

        internal int ContainerId { get; set; }

        /// <summary>The view group the fragment's view goes in (none for a dialog fragment).</summary>
        internal ViewGroup Container { get; set; }

        public FragmentActivity Activity => Manager?.Host;

        public Context Context => Activity;

        public Resources Resources => (Context ?? Android.App.Application.Context).Resources;

        public View View { get; private set; }

        public Bundle Arguments { get; set; }

        public string Tag { get; internal set; }

        public int Id => ContainerId;

        public bool IsAdded => Manager != null && State != FragmentState.None;

        public bool IsVisible => IsAdded && View != null && View.Visibility == ViewStates.Visible;

        public bool IsResumed => State == FragmentState.Resumed;

        public bool RetainInstance { get; set; }

        /// <summary>No options menu is shown here; the setting is kept.</summary>
        public bool HasOptionsMenu { get; set; }

        public FragmentManager FragmentManager => Manager;

        public FragmentManager ParentFragmentManager => Manager;

        public FragmentManager ChildFragmentManager => childFragments ??= new FragmentManager(null, this);

        public LayoutInflater LayoutInflater => LayoutInflater.From(Context);

        /// <summary>
        /// Throws InvalidOperationException, where Android throws IllegalStateException.
        /// </summary>
        public FragmentActivity RequireActivity() => Activity ?? throw new InvalidOperationException($"Fragment {this} not attached to an activity.");

        public Context RequireContext() => RequireActivity();

        public string GetString(int resId) => Resources.GetString(resId);

        public void StartActivity(Intent intent) => RequireActivity().StartActivity(intent);

        public void StartActivityForResult(Intent intent, int requestCode) => RequireActivity().StartActivityForResult(intent, requestCode);

        public virtual void OnAttach(Context context)
        {
        }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnViewCreated(View view, Bundle savedInstanceState)
        {
        }

        public virtual void OnActivityCreated(Bundle savedInstanceState)
        {
        }

        public virtual void OnStart()
        {
            childFragments?.MoveAll(FragmentState.Started);
        }

        public virtual void OnResume()
        {
            childFragments?.MoveAll(FragmentState.Resumed);
        }

        public virtual void OnPause()
        {
            childFragments?.MoveAll(FragmentState.Started);
        }

        public virtual void OnStop()
        {
            childFragments?.MoveAll(FragmentState.Created);
        }

        public virtual void OnDestroyView()
        {
        }

        public virtual void OnDestroy()
        {
            childFragments?.MoveAll(FragmentState.None);
        }

        public virtual void OnDetach()
        {
        }

        public virtual void OnSaveInstanceState(Bundle outState)
        {
        }

        public virtual void OnHiddenChanged(bool hidden)
        {
        }

        /// <summary>Brings the fragment up or down to the state, through each lifecycle step.</summary>
        internal void MoveTo(FragmentState target)
        {
            var container = Container;
            while (State < target)
            {
                switch (State)
                {
                    case FragmentState.None:
                        OnAttach(Context);
                        OnCreate(null);
                        View = OnCreateView(LayoutInflater.From(Context), container, null);
                        if (View != null)
                        {
                            container?.AddView(View);
                            OnViewCreated(View, null);
                        }
                        OnActivityCreated(null);
                        State = FragmentState.Created;
                        break;
                    case FragmentState.Created:
                        State = FragmentState.Started;
                        OnStart();
                        break;
                    case FragmentState.Started:
                        State = FragmentState.Resumed;
                        OnResume();
                        break;
                }
            }
            while (State > target)
            {
                switch (State)
                {
                    case FragmentState.Resumed:
                        State = FragmentState.Started;
                        OnPause();
                        break;
                    case FragmentState.Started:
                        State = FragmentState.Created;
                        OnStop();
                        break;
                    case FragmentState.Created:
                        if (View != null)
                        {
                            OnDestroyView();
                            (View.Parent as ViewGroup)?.RemoveView(View);
                            View = null;
                        }
                        OnDestroy();
                        OnDetach();
                        State = FragmentState.None;
                        break;
                }
            }
        }
    }

    public class FragmentManager : Java.Lang.Object
    {
        readonly FragmentActivity activity;
        readonly Fragment parent;
        readonly List<Fragment> added = new List<Fragment>();
        readonly List<FragmentTransaction> pending = new List<FragmentTransaction>();

        internal FragmentManager(FragmentActivity activity, Fragment parent)
        {
            this.activity = activity;
            this.parent = parent;
        }

        internal FragmentActivity Host => activity ?? parent?.Activity;

        /// <summary>
        /// The state fragments of this manager are brought to: their host's (a child fragment is
        /// created with its parent, while the parent makes its view).
        /// </summary>
        FragmentState HostState => parent != null ? (parent.Manager == null ? FragmentState.None : parent.State > FragmentState.Created ? parent.State : FragmentState.Created)
            : activity == null || activity.IsFinishing ? FragmentState.None : activity.Resumed ? FragmentState.Resumed : FragmentState.Created;

        public IList<Fragment> Fragments
        {
            get { lock (added) return added.ToList(); }
        }

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        public Fragment FindFragmentByTag(string tag)
        {
            lock (added)
                return added.LastOrDefault(f => f.Tag == tag);
        }

        public Fragment FindFragmentById(int id)
        {
            lock (added)
                return added.LastOrDefault(f => f.ContainerId == id);
        }

        internal void Enqueue(FragmentTransaction transaction)
        {
            lock (pending)
                pending.Add(transaction);
        }

        public bool ExecutePendingTransactions()
        {
            FragmentTransaction[] run;
            lock (pending)
            {
                run = pending.ToArray();
                pending.Clear();
            }
            foreach (var transaction in run)
                transaction.Run();
            return run.Length > 0;
        }

        internal void Add(int containerId, Fragment fragment, string tag)
        {
            var container = containerId == 0 ? null
                : (parent?.View?.FindExisting(containerId) ?? Host?.FindExisting(containerId)) as ViewGroup
                  ?? parent?.View?.FindViewById<FrameLayout>(containerId) ?? Host?.FindViewById<FrameLayout>(containerId);
            fragment.Tag = tag ?? fragment.Tag;
            Add(container, fragment);
            fragment.ContainerId = containerId;
        }

        /// <summary>Adds the fragment with its view put in the container view.</summary>
        internal void Add(ViewGroup container, Fragment fragment)
        {
            fragment.Manager = this;
            fragment.ContainerId = container?.Id ?? 0;
            fragment.Container = container;
            lock (added)
                added.Add(fragment);
            fragment.MoveTo(HostState);
        }

        internal void Remove(Fragment fragment)
        {
            lock (added)
                if (!added.Remove(fragment))
                    return;
            fragment.MoveTo(FragmentState.None);
            fragment.Manager = null;
        }

        internal void Replace(int containerId, Fragment fragment, string tag)
        {
            Fragment[] old;
            lock (added)
                old = added.Where(f => f.ContainerId == containerId && f != fragment).ToArray();
            foreach (var f in old)
                Remove(f);
            if (!added.Contains(fragment))
                Add(containerId, fragment, tag);
        }

        internal void MoveAll(FragmentState state)
        {
            Fragment[] current;
            lock (added)
                current = added.ToArray();
            foreach (var fragment in current)
                fragment.MoveTo(state);
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        readonly FragmentManager manager;
        readonly List<Action> steps = new List<Action>();

        internal FragmentTransaction(FragmentManager manager) => this.manager = manager;

        public FragmentTransaction Add(int containerViewId, Fragment fragment) => Add(containerViewId, fragment, null);

        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) => Step(() => manager.Add(containerViewId, fragment, tag));

        public FragmentTransaction Add(Fragment fragment, string tag) => Add(0, fragment, tag);

        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Replace(containerViewId, fragment, null);

        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag) => Step(() => manager.Replace(containerViewId, fragment, tag));

        public FragmentTransaction Remove(Fragment fragment) => Step(() => manager.Remove(fragment));

        /// <summary>
        /// Ignored: nothing is recorded, so a back press never undoes this transaction, unlike on
        /// Android.
        /// </summary>
        public FragmentTransaction AddToBackStack(string name) => this;

        /// <summary>
        /// The animations are ignored.
        /// </summary>
        public FragmentTransaction SetCustomAnimations(int enter, int exit) => this;

        /// <summary>The steps run at once (Android runs them on its next main loop turn).</summary>
        public int Commit()
        {
            // Committing the same transaction twice runs its steps again here, where Android
            // throws.
            manager.Enqueue(this);
            manager.ExecutePendingTransactions();
            // Always 0. Android returns the back stack entry id, or a negative number when not
            // added to the back stack.
            return 0;
        }

        /// <summary>
        /// Commit here never checks for saved state. On Android, Commit throws after the state is
        /// saved, and only this variant goes ahead.
        /// </summary>
        public int CommitAllowingStateLoss() => Commit();

        internal void Run() => steps.ForEach(step => step());

        FragmentTransaction Step(Action step)
        {
            steps.Add(step);
            return this;
        }
    }

    public class DialogFragment : Fragment, IDialogInterfaceOnCancelListener, IDialogInterfaceOnDismissListener
    {
        public DialogFragment()
        {
        }

        protected DialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Dialog Dialog { get; private set; }

        public bool Cancelable { get; set; } = true;

        public bool ShowsDialog { get; set; } = true;

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Context);

        /// <summary>Adds the fragment and shows its dialog.</summary>
        public virtual void Show(FragmentManager manager, string tag) => manager.BeginTransaction().Add(this, tag).Commit();

        public virtual void Dismiss()
        {
            Dialog?.Dismiss();
            Manager?.BeginTransaction().Remove(this).Commit();
        }

        public virtual void OnCancel(IDialogInterface dialog)
        {
        }

        public virtual void OnDismiss(IDialogInterface dialog)
        {
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            if (!ShowsDialog)
                return;
            Dialog = OnCreateDialog(savedInstanceState);
            if (View != null)
                Dialog.SetContentView(View);
            Dialog.CancelEvent += (s, e) => OnCancel(Dialog);
            Dialog.DismissEvent += (s, e) =>
            {
                OnDismiss(Dialog);
                if (IsAdded)
                    Manager.BeginTransaction().Remove(this).Commit();
            };
        }

        public override void OnStart()
        {
            base.OnStart();
            Dialog?.Show();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            var dialog = Dialog;
            Dialog = null;
            dialog?.Dismiss();
        }
    }

    public class ListFragment : Fragment
    {
        public ListFragment()
        {
        }

        protected ListFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        ListView list;

        public ListView ListView => list ??= new ListView(Context);

        public IListAdapter ListAdapter
        {
            get => ListView.Adapter;
            set => ListView.Adapter = value;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => ListView;
    }
}

namespace Android.App
{
    public interface IDialogInterfaceOnCancelListener : IJavaObject
    {
        void OnCancel(IDialogInterface dialog);
    }

    public interface IDialogInterfaceOnDismissListener : IJavaObject
    {
        void OnDismiss(IDialogInterface dialog);
    }
}
