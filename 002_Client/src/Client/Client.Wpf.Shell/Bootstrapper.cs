using Client.Basic;
using Client.Common.Base;
using Client.ICommand;
using Client.Modules.Components;
using Client.Modules.LoginV2;
using Client.Wpf.Shell.Views;
using Microsoft.Practices.Unity;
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

            return Container.Resolve<LoginMain>();

        }
        protected override void InitializeShell()
        {

            Application.Current.MainWindow.Show();
        }
        protected override void ConfigureContainer()
        {
            base.ConfigureContainer();
            Container.RegisterType<IApplicationCommands, ApplicationCommands>(new ContainerControlledLifetimeManager());
            Container.RegisterInstance(typeof(IEventAggregator), "EventAggregator", this.Container.Resolve<IEventAggregator>(), new ContainerControlledLifetimeManager());
        }

        protected override void ConfigureModuleCatalog()
        {
            ModuleCatalog moduleType = (ModuleCatalog)ModuleCatalog;
            moduleType.AddModule(typeof(ComponentsModule));

            Type t = typeof(LoginV2Module);
            moduleType.AddModule(new ModuleInfo() { ModuleName = t.Name, ModuleType = t.AssemblyQualifiedName

            , InitializationMode = InitializationMode.OnDemand });
        }
    }
}
