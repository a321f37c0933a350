/*
 * The start: opens the database, creates the services the tabs read, then shows MainWindow.
 */
using System.Windows;
using NorbeRo.Service;
using NorbeRo.Utils;

namespace NorbeRo {
    public partial class App : Application {
        private void App_Startup(object sender, StartupEventArgs e) {
            // The database opens first and ServiceInit is set before MainWindow is built, so the
            // window and its tabs find the context and both services already in place.
            Defaults.InitDatabase();
            CoreService.V2RayService = new V2RayService();
            CoreService.SshService = new SshService();
            UtilsBase.ServiceInit = true;
            MainWindow = new MainWindow();
            MainWindow.Show();
        }

        private void App_Exit(object sender, ExitEventArgs e) {
            // The null checks cover an exit that comes before App_Startup created these.
            CoreService.V2RayService?.Dispose();
            CoreService.SshService?.Dispose();
            Defaults.DbContext?.Dispose();
        }
    }
}
