namespace Boggle.Net {
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;
    using System.Windows;
    using Caliburn.Micro;
    using ViewModels;
    using Views;

    public partial class App : Application {
        protected override void OnStartup(StartupEventArgs e) {
            base.OnStartup(e);

            // The game view models ask IoC for their stopwatch and solver, so the container is
            // handed to it before the shell is created.
            var container = new CompositionContainer(new AssemblyCatalog(typeof(App).Assembly));
            IoC.GetInstance = (type, key) => container.GetExportedValue<object>(
                key ?? AttributedModelServices.GetContractName(type));

            new MainView { DataContext = container.GetExportedValue<IShell>() }.Show();
        }
    }
}
