// Stand-in for Prism's UnityBootstrapper (Prism 6 is not served here): starts the application over a Unity container.
using System.Windows;
using Prism.Events;
using Prism.Modularity;
using Prism.Regions;
using Unity;
using Unity.Lifetime;

namespace Prism.Unity
{
    public abstract class UnityBootstrapper
    {
        public IUnityContainer Container { get; protected set; }

        protected ModuleCatalog ModuleCatalog { get; set; }

        /// <summary>
        /// Fills the module catalog, creates and configures the container, creates and initializes the shell,
        /// then initializes the modules that are not on demand.
        /// </summary>
        public void Run()
        {
            ModuleCatalog = new ModuleCatalog();
            ConfigureModuleCatalog();
            Container = new UnityContainer();
            ConfigureContainer();
            if (CreateShell() != null)
            {
                InitializeShell();
            }
            Container.Resolve<IModuleManager>().Run();
        }

        protected virtual void ConfigureModuleCatalog()
        {
        }

        protected virtual void ConfigureContainer()
        {
            Container.RegisterInstance(ModuleCatalog);
            Container.RegisterType<IEventAggregator, EventAggregator>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IModuleManager, ModuleManager>(new ContainerControlledLifetimeManager());
            Container.RegisterType<IRegionManager, RegionManager>(new ContainerControlledLifetimeManager());
        }

        protected abstract DependencyObject CreateShell();

        protected virtual void InitializeShell()
        {
        }
    }
}
