// Stand-in for the platform-neutral MvvmCross 5 setup (MvvmCross.Core.Platform.MvxSetup).
//
// Hooks for platform setups (the Android MvxAndroidSetup derives from this class):
// Initialize() runs these protected virtual steps in this order:
//   InitializeIoC()                 container, plug-in manager (CreatePluginManager, e.g. with suffix
//                                   "Droid" for platform adaptations) and the messenger plug-in
//   InitializeFirstChance()         empty; for early registrations
//   InitializeDebugServices()       CreateDebugTrace() registered as IMvxTrace and used by MvxTrace
//   InitializeStringToTypeParser()  CreateStringToTypeParser() registered as IMvxStringToTypeParser
//   InitializePluginFramework()     runs the IMvxBootstrapAction classes of GetBootstrapOwningAssemblies()
//                                   (default: the assembly of the concrete setup)
//   InitializeApp()                 CreateApp() (abstract), app.LoadPlugins, app.Initialize(); the app is
//                                   registered as IMvxApplication and IMvxViewModelLocatorCollection
//   InitializeViewModelFramework()  IMvxViewModelLoader
//   InitializeViewDispatcher()      CreateViewPresenter() (abstract; an override may return a derived
//                                   presenter interface), registered as IMvxViewPresenter, then
//                                   CreateViewDispatcher(presenter) registered as IMvxViewDispatcher and
//                                   IMvxMainThreadDispatcher
//   InitializeBindingBuilder()      FillTargetFactories(registry) on a registry registered as
//                                   IMvxTargetBindingFactoryRegistry
//   InitializeLastChance()          empty; for late registrations
// Setup itself shows nothing: the launcher resolves IMvxAppStart and calls Start() after Initialize().
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.IoC;
using MvvmCross.Platform.Platform;
using MvvmCross.Platform.Plugins;

namespace MvvmCross.Core.Platform
{
    public abstract class MvxSetup
    {
        public virtual void Initialize()
        {
            InitializeIoC();
            InitializeFirstChance();
            InitializeDebugServices();
            InitializeStringToTypeParser();
            InitializePluginFramework();
            InitializeApp();
            InitializeViewModelFramework();
            InitializeViewDispatcher();
            InitializeBindingBuilder();
            InitializeLastChance();
        }

        protected virtual void InitializeIoC()
        {
            var ioc = MvxSimpleIoCContainer.Initialize();
            Mvx.RegisterSingleton<IMvxIoCProvider>(ioc);
            Mvx.RegisterSingleton(CreatePluginManager());
            MvvmCross.Plugins.Messenger.PluginLoader.Instance.EnsureLoaded();
        }

        protected virtual IMvxPluginManager CreatePluginManager() => new MvxPluginManager(null);

        protected virtual void InitializeFirstChance()
        {
        }

        protected virtual void InitializeDebugServices()
        {
            var trace = CreateDebugTrace();
            Mvx.RegisterSingleton(trace);
            MvxTrace.Initialize(trace);
        }

        protected virtual IMvxTrace CreateDebugTrace() => new MvxDebugTrace();

        protected virtual void InitializeStringToTypeParser()
            => Mvx.RegisterSingleton<IMvxStringToTypeParser>(CreateStringToTypeParser());

        protected virtual MvxStringToTypeParser CreateStringToTypeParser() => new MvxStringToTypeParser();

        protected virtual void InitializePluginFramework()
        {
            var actions = GetBootstrapOwningAssemblies()
                .SelectMany(a => a.CreatableTypes())
                .Where(t => typeof(IMvxBootstrapAction).IsAssignableFrom(t));
            foreach (var action in actions)
                ((IMvxBootstrapAction)Mvx.IocConstruct(action)).Run();
        }

        protected virtual IEnumerable<Assembly> GetBootstrapOwningAssemblies() => new[] { GetType().Assembly };

        protected virtual void InitializeApp()
        {
            var app = CreateApp();
            app.LoadPlugins(Mvx.Resolve<IMvxPluginManager>());
            app.Initialize();
            Mvx.RegisterSingleton(app);
            Mvx.RegisterSingleton<IMvxViewModelLocatorCollection>(app);
        }

        protected abstract IMvxApplication CreateApp();

        protected virtual void InitializeViewModelFramework()
            => Mvx.RegisterSingleton<IMvxViewModelLoader>(new MvxViewModelLoader(Mvx.Resolve<IMvxViewModelLocatorCollection>()));

        protected virtual void InitializeViewDispatcher()
        {
            var presenter = CreateViewPresenter();
            Mvx.RegisterSingleton(presenter);
            var dispatcher = CreateViewDispatcher(presenter);
            Mvx.RegisterSingleton(dispatcher);
            Mvx.RegisterSingleton<IMvxMainThreadDispatcher>(dispatcher);
        }

        protected abstract IMvxViewPresenter CreateViewPresenter();

        protected virtual IMvxViewDispatcher CreateViewDispatcher(IMvxViewPresenter presenter) => new MvxViewDispatcher(presenter);

        protected virtual void InitializeBindingBuilder()
        {
            var registry = new MvxTargetBindingFactoryRegistry();
            FillTargetFactories(registry);
            Mvx.RegisterSingleton<IMvxTargetBindingFactoryRegistry>(registry);
        }

        protected virtual void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
        }

        protected virtual void InitializeLastChance()
        {
        }
    }
}
