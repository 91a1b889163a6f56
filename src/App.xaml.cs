/*
 * Runs startup in two stages. A modal splash window does the setup, and the main window opens only
 * if the splash reports success. If setup fails or any exception is thrown, the user sees a
 * message and the application shuts down.
 */
using System;
using System.Windows;
using GalreLia.UILayer;
using GalreLia.Utilities;

namespace GalreLia {
    public partial class App : Application {

        void AppStartup(object sender, StartupEventArgs e) {

            try {
                // With the default shutdown mode, closing the splash, the only window at that
                // point, would end the application before the main window exists. From here on the
                // process ends only through a Shutdown call.
                this.ShutdownMode = System.Windows.ShutdownMode.OnExplicitShutdown;

                SplashWindow win = new SplashWindow();
                win.ShowDialog();

                if (!win.SetupSuccessful) {
                    MessageBox.Show
                    (
                        String.Format(TranslationManager.Translate("APPAbort"), win.SetupNotSuccessfulReason),
                        TranslationManager.Translate("APPAbortTitle"),
                        MessageBoxButton.OK,
                        MessageBoxImage.Hand,
                        MessageBoxResult.OK
                    );

                    Shutdown();

                    // Shutdown does not stop this method, so the return is what keeps the main
                    // window from being created.
                    return;
                }

                MainWindow mainWindow = new UILayer.MainWindow();
                mainWindow.ShowInTaskbar = true;
                mainWindow.Show();



            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "Exception", MessageBoxButton.OK, MessageBoxImage.Error);
                Shutdown();
            }

        }

    }

}
