/*
 * Starts the app: installs a handler that shows unhandled exceptions in a message box, checks the
 * update feed for a newer version, creates device shortcuts, then runs the main form.
 */
using System;
using System.Windows.Forms;
using Ixtedex.Mobile.App.Model.Utils.Device;
using WmAutoUpdate;

namespace Ixtedex.Mobile.App
{
    static class Program
    {

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [MTAThread]
        static void Main()
        {
            // Registered first so that failures during the update check or shortcut creation are
            // also shown.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            Updater updater = new Updater("https://updates.vendor.example/Ixtedex.Mobile.App.Update.Prod.xml");
            updater.CheckForNewVersion();

            IxtedexDeviceInfo.CreateShortcuts();

            // Blocks until the main form closes.
            Application.Run(new IxtedexMobileAppMainForm());
        }

        /// <summary>
        /// Display application exceptions.
        /// </summary>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception excep = (Exception)e.ExceptionObject;
            MessageBox.Show(excep.ToString(), Resources.IxtedexResources.Error);
        }
    }
}
