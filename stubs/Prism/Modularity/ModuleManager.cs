// Stand-in for Prism's modularity (Prism 6 is not served here): a catalog of modules, created through the container and initialized.
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;

namespace Prism.Modularity
{
    public interface IModule
    {
        void Initialize();
    }

    public enum InitializationMode
    {
        WhenAvailable,
        OnDemand
    }

    public class ModuleInfo
    {
        public string ModuleName { get; set; }

        /// <summary>Assembly-qualified name of the module type.</summary>
        public string ModuleType { get; set; }

        public InitializationMode InitializationMode { get; set; }
    }

    public class ModuleCatalog
    {
        private readonly List<ModuleInfo> modules = new List<ModuleInfo>();

        public IEnumerable<ModuleInfo> Modules => modules;

        public ModuleCatalog AddModule(ModuleInfo moduleInfo)
        {
            modules.Add(moduleInfo);
            return this;
        }

        public ModuleCatalog AddModule(Type moduleType)
        {
            return AddModule(new ModuleInfo { ModuleName = moduleType.Name, ModuleType = moduleType.AssemblyQualifiedName });
        }
    }

    public interface IModuleManager
    {
        /// <summary>Initializes the modules that are not on demand.</summary>
        void Run();

        void LoadModule(string moduleName);
    }

    public class ModuleManager : IModuleManager
    {
        private readonly IUnityContainer container;
        private readonly ModuleCatalog catalog;
        private readonly HashSet<string> initialized = new HashSet<string>();

        public ModuleManager(IUnityContainer container, ModuleCatalog catalog)
        {
            this.container = container;
            this.catalog = catalog;
        }

        public void Run()
        {
            foreach (var module in catalog.Modules.Where(m => m.InitializationMode == InitializationMode.WhenAvailable).ToList())
            {
                Initialize(module);
            }
        }

        public void LoadModule(string moduleName)
        {
            // A name not in the catalog makes First throw InvalidOperationException here, where
            // Prism throws ModuleNotFoundException.
            Initialize(catalog.Modules.First(m => m.ModuleName == moduleName));
        }

        /// <summary>A module is created and initialized once; loading it again does nothing.</summary>
        private void Initialize(ModuleInfo module)
        {
            // Modules are keyed by name only, so a later entry that reuses a name is skipped
            // without notice. Prism's catalog rejects duplicate names with
            // DuplicateModuleException.
            if (!initialized.Add(module.ModuleName)) return;
            ((IModule)container.Resolve(Type.GetType(module.ModuleType, true))).Initialize();
        }
    }
}
