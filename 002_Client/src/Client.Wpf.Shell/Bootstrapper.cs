/*
 * Starts the WPF client on Prism with a Unity container. It registers shared services, lists a
 * components module and an on-demand login module in the catalog, and creates the login window as
 * the shell. It then shows that window and asks it to load the login module. Prism's Run calls
 * ConfigureModuleCatalog and ConfigureContainer before CreateShell, and calls InitializeShell
 * after it.
 */
using Client.Basic;
using Client.Common.Base;
using Client.ICommand;
using Client.Modules.Components;
using Client.Modules.LoginV2;
using Client.Wpf.Shell.Views;
using Unity;
using Unity.Lifetime;
using Prism.Events;
using Prism.Modularity;
using Prism.Unity;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Client.Wpf.Shell
{
    class Bootstrapper : UnityBootstrapper
    {
        protected override DependencyObject CreateShell()
        {
            EventAggregatorHelper.EventAggregator = this.Container.Resolve<IEventAggregator>();

            // As the first window created in the app, this also becomes
            // Application.Current.MainWindow, which InitializeShell relies on.
            return Container.Resolve<LoginMain>();

        }
        protected override void InitializeShell()
        {

            Application.Current.MainWindow.Show();
            ((LoginMain)Application.Current.MainWindow).LoadLoginAction();
        }
        protected override void ConfigureContainer()
        {
            base.ConfigureContainer();
            Container.RegisterInstance(EventAggregatorHelper.EventAggregator);
            // One ApplicationCommands instance is shared for the container's lifetime.
            Container.RegisterType<IApplicationCommands, ApplicationCommands>(new ContainerControlledLifetimeManager());
            Container.RegisterInstance(typeof(IEventAggregator), "EventAggregator", this.Container.Resolve<IEventAggregator>(), new ContainerControlledLifetimeManager());
        }

        protected override void ConfigureModuleCatalog()
        {
            ModuleCatalog moduleType = (ModuleCatalog)ModuleCatalog;
            moduleType.AddModule(typeof(ComponentsModule));

            Type t = typeof(LoginV2Module);
            // OnDemand keeps the module from loading at startup. Its name, "LoginV2Module" from
            // t.Name, is the key that LoginMain.LoadLoginAction passes to LoadModule.
            moduleType.AddModule(new ModuleInfo() { ModuleName = t.Name, ModuleType = t.AssemblyQualifiedName

            , InitializationMode = InitializationMode.OnDemand });
        }
    }
}
