// Stand-in for MvvmCross.Platform.Plugins (MvvmCross 5): plug-in loaders, the plug-in manager and the
// bootstrap action that loads a plug-in at setup. A plug-in's code sits in a class named Plugin in the
// loader's namespace; its platform adaptation in "<loader namespace>.<platform suffix>.Plugin".
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross.Platform.Exceptions;
using MvvmCross.Platform.Platform;

namespace MvvmCross.Platform.Plugins
{
    public interface IMvxPlugin
    {
        void Load();
    }

    public interface IMvxPluginLoader
    {
        void EnsureLoaded();
    }

    public interface IMvxPluginManager
    {
        void EnsurePluginLoaded<TLoader>() where TLoader : IMvxPluginLoader;
        void EnsurePlatformAdaptionLoaded<TLoader>() where TLoader : IMvxPluginLoader;
    }

    public class MvxPluginManager : IMvxPluginManager
    {
        private readonly string _platformSuffix;
        private readonly HashSet<string> _loaded = new HashSet<string>();

        /// <param name="platformSuffix">Namespace part of the platform adaptations, e.g. "Droid"; null for none.</param>
        public MvxPluginManager(string platformSuffix)
        {
            _platformSuffix = platformSuffix;
        }

        public void EnsurePluginLoaded<TLoader>() where TLoader : IMvxPluginLoader
            => Load(typeof(TLoader).Namespace + ".Plugin", true);

        public void EnsurePlatformAdaptionLoaded<TLoader>() where TLoader : IMvxPluginLoader
        {
            if (_platformSuffix != null)
                Load(typeof(TLoader).Namespace + "." + _platformSuffix + ".Plugin", false);
        }

        private void Load(string pluginTypeName, bool required)
        {
            lock (_loaded)
            {
                if (_loaded.Contains(pluginTypeName))
                    return;
                var type = FindType(pluginTypeName);
                if (type == null)
                {
                    if (required)
                        throw new MvxException("Plugin {0} not found", pluginTypeName);
                    MvxTrace.Warning("Plugin {0} not found", pluginTypeName);
                    return;
                }
                _loaded.Add(pluginTypeName);
                ((IMvxPlugin)Activator.CreateInstance(type)).Load();
            }
        }

        private static Type FindType(string fullName)
        {
            var seen = new HashSet<string>();
            var pending = new Queue<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
            while (pending.Count > 0)
            {
                var assembly = pending.Dequeue();
                if (!seen.Add(assembly.FullName))
                    continue;
                var type = assembly.GetType(fullName);
                if (type != null && typeof(IMvxPlugin).IsAssignableFrom(type))
                    return type;
                foreach (var reference in assembly.GetReferencedAssemblies().Where(r => !seen.Contains(r.FullName) && !IsFramework(r.Name)))
                {
                    try
                    {
                        pending.Enqueue(Assembly.Load(reference));
                    }
                    catch (Exception)
                    {
                        seen.Add(reference.FullName);
                    }
                }
            }
            return null;
        }

        private static bool IsFramework(string name)
            => name.StartsWith("System") || name.StartsWith("Microsoft") || name == "netstandard" || name == "mscorlib";
    }

    public interface IMvxBootstrapAction
    {
        void Run();
    }

    /// <summary>
    /// Found by the setup among the types of its own assembly and run before the app is created.
    /// </summary>
    public class MvxPluginBootstrapAction<TPluginLoader> : IMvxBootstrapAction where TPluginLoader : IMvxPluginLoader
    {
        public virtual void Run()
        {
            // Loads at once through the loader, so the plug-in manager must already be registered
            // or the messenger's loader throws when resolving it. MvvmCross instead waits until an
            // IMvxPluginManager is registered and then calls its EnsurePluginLoaded.
            var loader = (IMvxPluginLoader)typeof(TPluginLoader).GetField("Instance", BindingFlags.Public | BindingFlags.Static)?.GetValue(null)
                         ?? Activator.CreateInstance<TPluginLoader>();
            loader.EnsureLoaded();
        }
    }
}
