// The console host of the app's start. It does Android's part and no more: it creates the
// application (LantaliaApplication) and calls its OnCreate, starts the launcher activity
// SplashScreen through the Android stand-in (which builds Setup and runs the app start), and then
// acts on the current screen as a touch screen would, from typed lines:
//   show [Path]                 the current screen's view model and its values (or those of the
//                               object at a dotted path of properties and list indexes from it)
//   set [Path.]Property <value> sets a property of it (or of the object at a path, as for show;
//                               a value @Path is the object there); `set Text <value>` types in
//                               the edit box of a dialog on top
//   tap <Command> [argument]    executes a command of it (or a public method a view binds a click
//                               to; Path.Command for an item's), or presses a dialog's button or
//                               a tab (by its label, as `show` lists them)
//   drag <from> <to>            drags a row of the list on screen to another position
//   choose <Activity>           picks the app's own activity in the last chooser it sent (intents
//                               for other apps are printed)
//   back                        the back button
//   quit                        ends
// The current screen is the view model that MvvmCross's loader loaded last and that a live
// activity or fragment still holds. Dialogs and toasts the app shows are printed.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Input;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;

namespace Lantalia.Host
{
    public static class Program
    {
        public static void Main() => Session.Start(Console.Out).Run(Console.In);
    }

    public sealed class Session : Java.Lang.Object, Application.IActivityLifecycleCallbacks
    {
        readonly TextWriter output;
        readonly UiThread ui = new UiThread();
        readonly List<Activity> activities = new List<Activity>();
        readonly List<IMvxViewModel> loaded = new List<IMvxViewModel>();
        readonly HashSet<Dialog> reported = new HashSet<Dialog>();
        int toastsReported, intentsReported;
        IMvxViewModel lastScreen;
        static Session current;

        Session(TextWriter output) => this.output = output;

        /// <summary>Android's part of a launch: the application, then the launcher activity.</summary>
        public static Session Start(TextWriter output)
        {
            End();
            NewProcess();
            var session = current = new Session(output);
            session.Do(() =>
            {
                var app = new LantaliaApplication(JNIEnv.StartCreateInstance(typeof(LantaliaApplication), "()V"), JniHandleOwnership.TransferLocalRef);
                app.RegisterActivityLifecycleCallbacks(session);
                new Instrumentation().CallApplicationOnCreate(app);
                app.StartActivity(new Intent(app, typeof(SplashScreen)).SetAction(Intent.ActionMain).AddCategory(Intent.CategoryLauncher));
            });
            return session;
        }

        /// <summary>
        /// The last launch's process ends (before another start in this process, the tests' own
        /// app setups included): its activities are taken down, so their views and view models stop
        /// their timers, and what that leaves for its UI thread is never run.
        /// </summary>
        public static void End()
        {
            var context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(current?.ui);
            try
            {
                ActivityStack.ResetForNewProcess();
                // A demo tab bar's security dashboard polls on timers from its start, with or
                // without its tab's view: it stops as its view's pause would stop it.
                var loaded = current?.Loaded ?? new List<IMvxViewModel>();
                foreach (var dashboard in loaded.OfType<LocationTabBarControllerViewModel>().Select(t => t.SecurityTab).Concat(loaded.OfType<App.Core.ViewModels.Security.SecurityViewModel>())
                    .Select(s => s?.SecurityDashboardModel).Concat(loaded.OfType<App.Core.ViewModels.Security.SecurityDashboardViewModel>()).Where(d => d != null))
                {
                    current.Invoke(() => dashboard.IsActive = false);
                    // Its timers stop even when it never became active, after a callback already
                    // under way has run.
                    foreach (var field in dashboard.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(f => f.FieldType == typeof(Timer)))
                        StopTimer(field.GetValue(dashboard) as Timer);
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }
            current = null;
            // The security session keeper is a static (read-only) singleton: its timers stop and
            // it holds what a new one holds.
            var sessions = App.Core.SecuritySessionManagerService.Instance;
            var fresh = new App.Core.SecuritySessionManagerService();
            foreach (var field in sessions.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
            {
                StopTimer(field.GetValue(sessions) as Timer);
                field.SetValue(sessions, field.GetValue(fresh));
            }
        }

        static void StopTimer(Timer timer)
        {
            if (timer == null)
                return;
            using (var done = new ManualResetEvent(false))
                if (timer.Dispose(done))
                    done.WaitOne(TimeSpan.FromSeconds(5));
        }

        /// <summary>
        /// What a new process does: on a phone every launch is one, so the stand-ins' state and the
        /// app's statics begin at their initial values. A host that launches more than once in one
        /// process (the tests) starts them again here. Fields without a public setter go by name.
        /// </summary>
        static void NewProcess()
        {
            ActivityStack.ResetForNewProcess();
            MvvmCross.Droid.Platform.MvxAndroidSetupSingleton.ResetForNewProcess();
            MvvmCross.Droid.Views.MvxAndroidViewPresenter.ResetForNewProcess();
            Plugin.CurrentActivity.CrossCurrentActivity.ResetForNewProcess();
            MvvmCross.Platform.IoC.MvxSimpleIoCContainer.ResetForNewProcess();
            MvxTrace.Initialize(null);
            lock (Dialog.Showing)
                Dialog.Showing.Clear();
            lock (Toast.Shown)
                Toast.Shown.Clear();
            lock (Intent.Sent)
                Intent.Sent.Clear();
            LoginViewModel.IsLoginCurrentlyVisible = LoginViewModel.LoggingOutStarted = LoginViewModel.RefreshTokenExpired = false;
            BaseViewModel.IsShowingEula = false;
            App.Core.ViewModels.Security.SecurityDashboardViewModel.IsRetrievingSystemStatus = App.Core.ViewModels.Security.SecurityDashboardViewModel.IsGettingCameraInfo = false;
            App.Core.App.IsInitialising = false;
            LantaliaApplication.WasInBackground = false;
            foreach (var (type, name) in new[]
            {
                (typeof(ExternalConfigurations.SharedConfig), "LocalInstance"),
                (typeof(App.Core.Helpers.ConfigHelper), "_localInstance"),
                (typeof(LantaliaApplication), "_singleton"),
                (typeof(LantaliaApplication), "_stateCounter"),
                (typeof(LantaliaApplication), "_lifeCycleState"),
                (typeof(BaseViewModel), "IsReauthenticating"),
                (typeof(BaseAuthenticationViewModel), "RetryAPICall"),
                (typeof(DataServices.Facades.Demo.AppFacade.DemoService), "_awayActive"),
                (typeof(DataServices.Facades.Demo.AppFacade.DemoService), "_prevHotWaterState"),
                (typeof(DataServices.Facades.Demo.AppFacade.DemoService), "_securityCameraOrderResponses"),
                (typeof(App.Core.ViewModels.Security.SecurityDashboardViewModel), "_camerasStatic"),
            })
            {
                var field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Static);
                field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
            }
        }

        /// <summary>The view models the views loaded, in order.</summary>
        public IReadOnlyList<IMvxViewModel> Loaded
        {
            get { lock (loaded) return loaded.ToList(); }
        }

        /// <summary>The view model of the current screen, or null.</summary>
        public IMvxViewModel Screen
        {
            get
            {
                var live = new HashSet<object>(ReferenceEqualityComparer.Instance);
                foreach (var activity in LiveActivities)
                    live.Add((activity as IMvxView)?.ViewModel);
                foreach (var fragment in LiveFragments)
                    live.Add((fragment as IMvxView)?.ViewModel);
                return Loaded.LastOrDefault(live.Contains) ?? (ActivityStack.Top as IMvxView)?.ViewModel;
            }
        }

        IEnumerable<Activity> LiveActivities => activities.ToList().Where(a => !a.IsFinishing);

        /// <summary>The fragments added to the live activities, children after their parents.</summary>
        IEnumerable<Fragment> LiveFragments => LiveActivities.OfType<FragmentActivity>().SelectMany(a => Added(a.SupportFragmentManager));

        static IEnumerable<Fragment> Added(FragmentManager manager) =>
            manager.Fragments.Where(f => f.IsAdded).SelectMany(f => new[] { f }.Concat(Added(f.ChildFragmentManager)));

        /// <summary>The tabs of the tab hosts on screen: each one's indicator, its label and whether it is the current tab.</summary>
        IEnumerable<(View Indicator, string Label, bool Current)> Tabs => LiveFragments.Where(f => f.View != null)
            .SelectMany(f => f.View.Descendants()).OfType<TabHost>().Distinct()
            .SelectMany(host => Enumerable.Range(0, host.TabWidget.TabCount).Select(i => (View: host.TabWidget.GetChildTabViewAt(i), Current: i == host.CurrentTab)))
            .Select(t => (t.View, t.View.FindViewById<TextView>(Android.Resource.Id.Title).Text, t.Current));

        static IEnumerable<Dialog> Dialogs
        {
            get { lock (Dialog.Showing) return Dialog.Showing.ToList(); }
        }

        /// <summary>Reads commands until quit or the end of the input.</summary>
        public void Run(TextReader input)
        {
            string line;
            while ((line = input.ReadLine()) != null && Execute(line))
            {
            }
        }

        /// <summary>Lets the app settle as a user waits on the screen, and prints what appeared.</summary>
        public void Wait() => Do(() => { });

        /// <summary>Acts on one typed line; false for quit.</summary>
        public bool Execute(string line)
        {
            var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return true;
            var rest = words.Length > 1 ? words[1].Trim() : null;
            switch (words[0])
            {
                case "quit":
                    return false;
                case "show":
                    Do(() => Show(rest));
                    break;
                case "set" when rest != null:
                    var parts = rest.Split(' ', 2);
                    Do(() => Set(parts[0], parts.Length > 1 ? parts[1] : string.Empty));
                    break;
                case "tap" when rest != null:
                    Do(() => Tap(rest));
                    break;
                case "drag" when rest != null:
                    var ends = rest.Split(' ');
                    Do(() => Drag(int.Parse(ends[0]), int.Parse(ends[1])));
                    break;
                case "choose" when rest != null:
                    Do(() => Choose(rest));
                    break;
                case "back":
                    Do(Back);
                    break;
                default:
                    output.WriteLine("error: commands are show, set <Property> <value>, tap <Command> [argument], back, quit");
                    break;
            }
            return true;
        }

        void Show(string path)
        {
            var screen = Resolve(Screen, path);
            if (screen == null)
            {
                output.WriteLine(path == null ? "no screen" : $"{path} = null");
                return;
            }
            if (path != null && (screen is IEnumerable || Simple(screen.GetType())))
            {
                output.WriteLine($"{path} = {Format(screen, true)}");
                return;
            }
            output.WriteLine(path == null ? $"screen {screen.GetType().Name}" : $"{path} {screen.GetType().Name}");
            var commands = new List<string>();
            foreach (var property in Properties(screen))
            {
                if (typeof(ICommand).IsAssignableFrom(property.PropertyType))
                    commands.Add(property.Name);
                else
                    output.WriteLine($"  {property.Name} = {Format(Read(screen, property), true)}");
            }
            output.WriteLine($"  commands: {string.Join(", ", commands)}");
            if (path == null && Tabs.Any())
                output.WriteLine($"  tabs: {string.Join(", ", Tabs.Select(t => t.Current ? $"[{t.Label}]" : t.Label))}");
            foreach (var dialog in Dialogs)
                output.WriteLine(Describe(dialog));
        }

        void Set(string name, string text)
        {
            // Typing goes to the edit box of a dialog on top (a rename), where the keyboard is.
            var box = name.Equals("Text", StringComparison.OrdinalIgnoreCase) && Dialogs.LastOrDefault() is Dialog top
                ? new[] { (top as AlertDialog)?.View, top.ContentView }.Where(v => v != null).SelectMany(v => v.Descendants().Prepend(v)).OfType<EditText>().FirstOrDefault()
                : null;
            if (box != null)
            {
                box.Text = text;
                return;
            }
            var dot = name.LastIndexOf('.');
            var screen = Resolve(Screen, dot < 0 ? null : name.Substring(0, dot));
            name = name.Substring(dot + 1);
            var property = Find(screen, name, p => p.SetMethod?.IsPublic == true && !typeof(ICommand).IsAssignableFrom(p.PropertyType));
            property?.SetValue(screen, Item(text) ?? Convert(text, property.PropertyType));
        }

        void Tap(string text)
        {
            var button = Dialogs.Reverse().OfType<AlertDialog>()
                .SelectMany(d => new[] { AlertDialog.ButtonPositive, AlertDialog.ButtonNegative, AlertDialog.ButtonNeutral }.Select(d.GetButton))
                .FirstOrDefault(b => b != null && string.Equals(b.Text, text, StringComparison.OrdinalIgnoreCase));
            if (button != null)
            {
                button.PerformClick();
                return;
            }
            var tab = Tabs.FirstOrDefault(t => string.Equals(t.Label, text, StringComparison.OrdinalIgnoreCase)).Indicator;
            if (tab != null)
            {
                tab.PerformClick();
                return;
            }
            var words = text.Split(' ', 2);
            var dot = words[0].LastIndexOf('.');
            var screen = Resolve(Screen, dot < 0 ? null : words[0].Substring(0, dot));
            words[0] = words[0].Substring(dot + 1);
            // A view binds a click to a command, or to a public method of the view model.
            var method = screen?.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(m => m.Name == words[0] && m.GetParameters().Length == (words.Length < 2 ? 0 : 1) && !m.IsSpecialName);
            if (method != null && !screen.GetType().GetProperties().Any(p => p.Name == words[0]))
            {
                method.Invoke(screen, words.Length < 2 ? null : new[] { Item(words[1]) ?? Convert(words[1], method.GetParameters()[0].ParameterType) });
                return;
            }
            var property = Find(screen, words[0], p => typeof(ICommand).IsAssignableFrom(p.PropertyType));
            if (property == null)
                return;
            var command = (ICommand)Read(screen, property);
            var type = command?.GetType();
            while (type != null && !(type.IsGenericType && type.GetGenericArguments().Length == 1 && type.Name.Contains("Command")))
                type = type.BaseType;
            var argument = words.Length < 2 ? null : Item(words[1]) ?? (type == null ? words[1] : Convert(words[1], type.GetGenericArguments()[0]));
            if (command == null || !command.CanExecute(argument))
                output.WriteLine($"error: {words[0]} can't be tapped now");
            else
                command.Execute(argument);
        }

        /// <summary>An argument "@Path" is the object at that path (a list's row, as its item click passes it), else null.</summary>
        object Item(string word) => word.StartsWith("@") ? Resolve(Screen, word.Substring(1)) : null;

        /// <summary>A row of the list on screen that can be dragged (DragSortListView), dragged from one position and dropped at another.</summary>
        void Drag(int from, int to)
        {
            var list = LiveActivities.SelectMany(a => a.Descendants()).Concat(LiveFragments.Where(f => f.View != null).SelectMany(f => f.View.Descendants()))
                .OfType<DragSortClassLibrary.DragSortListView>().LastOrDefault();
            if (list == null)
                output.WriteLine("error: no list to drag on this screen");
            else
                list.DragAndDrop(from, to);
        }

        void Back()
        {
            var dialog = Dialogs.LastOrDefault();
            if (dialog != null)
                dialog.DispatchKeyEvent(new KeyEvent(KeyEventActions.Up, Keycode.Back));
            else if (ActivityStack.Top is Activity top)
                top.OnBackPressed();
            else
                output.WriteLine("error: the app is closed");
        }

        PropertyInfo Find(object screen, string name, Func<PropertyInfo, bool> fits)
        {
            var property = screen == null ? null : Properties(screen).Where(fits)
                .OrderBy(p => p.Name == name ? 0 : 1).FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
            if (property == null)
                output.WriteLine($"error: {screen?.GetType().Name ?? "no screen"} has no {name}");
            return property;
        }

        /// <summary>
        /// The object at a dotted path of properties and list indexes from the screen (the screen for
        /// none), or from a live view model named by its type as the path's first word.
        /// </summary>
        object Resolve(object screen, string path)
        {
            var names = path?.Split('.') ?? new string[0];
            // A view model a live fragment holds counts too, though the loader did not load it.
            var start = Loaded.LastOrDefault(v => v.GetType().Name == names.FirstOrDefault())
                ?? LiveFragments.Select(f => (f as IMvxView)?.ViewModel).LastOrDefault(v => v?.GetType().Name == names.FirstOrDefault());
            if (start != null)
                (screen, names) = (start, names.Skip(1).ToArray());
            foreach (var name in names)
                screen = screen is IList list && int.TryParse(name, out var index) ? list[index]
                    : screen?.GetType().GetProperties().FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase) && p.GetIndexParameters().Length == 0)?.GetValue(screen);
            return screen;
        }

        /// <summary>The view model's own public properties (not MvvmCross's plumbing).</summary>
        static IEnumerable<PropertyInfo> Properties(object screen) => screen.GetType()
            .GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => p.GetIndexParameters().Length == 0 && p.GetMethod?.IsPublic == true && p.DeclaringType.Assembly != typeof(MvxViewModel).Assembly)
            .GroupBy(p => p.Name).Select(g => g.First())
            .OrderBy(p => p.Name);

        static object Read(object target, PropertyInfo property)
        {
            try
            {
                return property.GetValue(target);
            }
            catch (TargetInvocationException e)
            {
                return new Failure(e.InnerException?.Message);
            }
        }

        /// <summary>A value as text; a collection as its items and an object as its simple values, one level deep.</summary>
        static string Format(object value, bool top)
        {
            switch (value)
            {
                case null: return "null";
                case string text: return $"\"{text}\"";
                case Failure failure: return $"<error: {failure.Message}>";
            }
            var type = value.GetType();
            if (Simple(type))
                return System.Convert.ToString(value);
            if (value is IEnumerable items)
                return top ? $"[{string.Join(", ", items.Cast<object>().Select(i => Format(i, false)))}]" : type.Name;
            if (type.GetMethod("ToString", Type.EmptyTypes).DeclaringType != typeof(object))
                return value.ToString();
            return "{" + string.Join(", ", Properties(value).Where(p => Simple(p.PropertyType)).Select(p => $"{p.Name}={Format(Read(value, p), false)}")) + "}";
        }

        static bool Simple(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(IFormattable).IsAssignableFrom(type);
        }

        /// <summary>Typed text as a value of the type, read as MvvmCross reads navigation values.</summary>
        static object Convert(string text, Type type)
        {
            var underlying = Nullable.GetUnderlyingType(type) ?? type;
            if (text == "null" && (!type.IsValueType || underlying != type))
                return null;
            var parser = Mvx.TryResolve<IMvxStringToTypeParser>(out var registered) ? registered : new MvxStringToTypeParser();
            if (parser.TypeSupported(type))
                return parser.ReadValue(type, text, null);
            return underlying.IsEnum ? Enum.Parse(underlying, text, true) : System.Convert.ChangeType(text, underlying);
        }

        /// <summary>An intent for another app: its action, title, type, data and stream, and a chooser's target after "->".</summary>
        static string Describe(Intent intent) =>
            string.Join(" ", new object[] { intent.Action, intent.GetStringExtra(Intent.ExtraTitle), intent.Type, intent.Data, intent.GetParcelableExtra(Intent.ExtraStream) }.Where(v => v != null))
            + (intent.GetParcelableExtra(Intent.ExtraIntent) is Intent target ? " -> " + Describe(target) : "");

        /// <summary>
        /// Picks, in the last chooser the app sent, one of its own activities whose intent filter
        /// takes the chooser's intent (as Android lists them there), and starts it with that intent.
        /// </summary>
        void Choose(string name)
        {
            Intent chooser;
            lock (Intent.Sent)
                chooser = Intent.Sent.LastOrDefault(i => i.Action == Intent.ActionChooser);
            var target = chooser?.GetParcelableExtra(Intent.ExtraIntent) as Intent;
            var type = target == null ? null : typeof(SplashScreen).Assembly.GetTypes().FirstOrDefault(t => t.Name == name && typeof(Activity).IsAssignableFrom(t)
                && t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(target.Action)));
            if (type == null)
                output.WriteLine($"error: no chooser offers {name}");
            else
                Application.Context.StartActivity(new Intent(target).SetClass(Application.Context, type));
        }

        static string Describe(Dialog dialog)
        {
            var alert = dialog as AlertDialog;
            var buttons = alert == null ? new string[0] : new[] { AlertDialog.ButtonPositive, AlertDialog.ButtonNegative, AlertDialog.ButtonNeutral }
                .Select(alert.GetButton).Where(b => b != null).Select(b => $"[{b.Text}]").ToArray();
            return $"dialog: {dialog.Title} {alert?.Message} {string.Join(" ", buttons)}".TrimEnd();
        }

        /// <summary>Runs a step, printing what it throws instead of ending the session.</summary>
        void Invoke(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null)
                    e = e.InnerException;
                output.WriteLine($"error: {e.GetType().Name}: {e.Message}");
            }
        }

        /// <summary>
        /// Runs a step on the host's UI thread and lets the app settle (its posted work and async
        /// commands end), then prints a screen change and the dialogs and toasts that appeared.
        /// </summary>
        void Do(Action action)
        {
            var previous = SynchronizationContext.Current;
            var shown = Dialogs.ToList();
            SynchronizationContext.SetSynchronizationContext(ui);
            try
            {
                Invoke(action);
                ui.Settle(Invoke, () => Dialogs.Except(shown).Any());
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
            foreach (var dialog in Dialogs.Where(reported.Add))
                output.WriteLine(Describe(dialog));
            lock (Toast.Shown)
            {
                foreach (var toast in Toast.Shown.Skip(toastsReported))
                    output.WriteLine($"toast: {toast.Text}");
                toastsReported = Toast.Shown.Count;
            }
            lock (Intent.Sent)
            {
                foreach (var intent in Intent.Sent.Skip(intentsReported))
                    output.WriteLine($"intent: {Describe(intent)}");
                intentsReported = Intent.Sent.Count;
            }
            var screen = Screen;
            if (screen != lastScreen && screen != null)
                output.WriteLine($"screen: {screen.GetType().Name}");
            lastScreen = screen;
        }

        public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {
            activities.Add(activity);
            // The setup has run by now (the splash screen creates it first): from here on, every
            // view model a view loads goes through the tracking loader.
            // A later launch in this process (the IoC is static) notes into its own session.
            if (Mvx.TryResolve<IMvxViewModelLoader>(out var loader) && !(loader is TrackingLoader tracking && tracking.Loaded == loaded))
            {
                Mvx.RegisterSingleton<IMvxViewModelLoader>(new TrackingLoader((loader as TrackingLoader)?.Inner ?? loader, loaded));
                // The weather client's address is a static, not in the configuration: it goes where
                // the configuration's web API points.
                Jallavik.Weather.OpenWeatherMap.Constants.WEATHERURL = ExternalConfigurations.SharedConfig.Instance.WebAPIEndPoint;
            }
        }

        public void OnActivityDestroyed(Activity activity) => activities.Remove(activity);
        public void OnActivityStarted(Activity activity) { }
        public void OnActivityResumed(Activity activity) { }
        public void OnActivityPaused(Activity activity) { }
        public void OnActivityStopped(Activity activity) { }
        public void OnActivitySaveInstanceState(Activity activity, Bundle outState) { }

        sealed class Failure
        {
            public Failure(string message) => Message = message;
            public string Message { get; }
        }

        /// <summary>MvvmCross's loader, noting each view model it loads, in order.</summary>
        sealed class TrackingLoader : IMvxViewModelLoader
        {
            readonly IMvxViewModelLoader inner;
            readonly List<IMvxViewModel> loaded;

            public TrackingLoader(IMvxViewModelLoader inner, List<IMvxViewModel> loaded)
            {
                this.inner = inner;
                this.loaded = loaded;
            }

            public IMvxViewModelLoader Inner => inner;
            public List<IMvxViewModel> Loaded => loaded;

            public IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState)
            {
                var viewModel = inner.LoadViewModel(request, savedState);
                lock (loaded)
                    loaded.Add(viewModel);
                return viewModel;
            }
        }
    }

    /// <summary>
    /// The app's UI thread: work posted to it (await continuations) runs when the host settles,
    /// as on Android's main loop.
    /// </summary>
    sealed class UiThread : SynchronizationContext
    {
        readonly BlockingCollection<(SendOrPostCallback, object)> queue = new BlockingCollection<(SendOrPostCallback, object)>();
        int operations;

        public override void Post(SendOrPostCallback d, object state) => queue.Add((d, state));

        public override void Send(SendOrPostCallback d, object state) => d(state);

        public override void OperationStarted() => Interlocked.Increment(ref operations);

        public override void OperationCompleted() => Interlocked.Decrement(ref operations);

        /// <summary>
        /// Runs posted work until none is left, no async command runs and nothing comes for a moment
        /// (30 s at most). An async command that waits for the user (a dialog the step brought up)
        /// and has been quiet for a while leaves the screen idle too, as a touch screen is.
        /// </summary>
        public void Settle(Action<Action> run, Func<bool> waitsForUser)
        {
            var end = DateTime.UtcNow.AddSeconds(30);
            var quietSince = DateTime.UtcNow;
            while (DateTime.UtcNow < end)
            {
                if (queue.TryTake(out var work, 20))
                {
                    run(() => work.Item1(work.Item2));
                    quietSince = DateTime.UtcNow;
                }
                else if (DateTime.UtcNow - quietSince > TimeSpan.FromSeconds(1) && (Volatile.Read(ref operations) == 0
                    || DateTime.UtcNow - quietSince > TimeSpan.FromSeconds(3) && waitsForUser()))
                    return;
            }
        }
    }
}
