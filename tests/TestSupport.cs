using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ixtedex.Mobile.App.Model.API;
using Ixtedex.Mobile.App.Model.Common;
using Ixtedex.Mobile.App.Model.Database;
using Newtonsoft.Json.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ixtedex.Mobile.App.Tests
{
    /// <summary>
    /// One database for the run, made anew beside the app's assembly, and the app pointed at the
    /// stub back office (IXTEDEX_API_PORT, default 8443) for store 1.
    /// </summary>
    public static class TestEnvironment
    {
        private static bool _prepared;

        public static string ApiPort
        {
            get { return Environment.GetEnvironmentVariable("IXTEDEX_API_PORT") ?? "8443"; }
        }

        /// <summary>A back office that does not answer: nothing listens on port 1.</summary>
        public const string StoppedBackOffice = "https://localhost:1/api";

        public static string ApiUrl
        {
            get { return "https://localhost:" + ApiPort + "/api"; }
        }

        public static void Prepare(GUNAppConfigurationType mode)
        {
            if (!_prepared)
            {
                string database = Path.Combine(Path.GetDirectoryName(typeof(IxtedexMobileAppMainForm).Assembly.Location), "Ixtedex.Mobile.App.Database.sdf");
                File.Delete(database);
                // A screen made before the first Prepare may have opened the old database: the
                // repository and the settings are made anew on the new one.
                typeof(IxtedexRepository).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
                ReloadConfiguration();
                _prepared = true;
                IxtedexMobileAppConfiguration.Instance.APIURL = ApiUrl;
                string status = APIRequestHandler.DoRequest<IxtedexAPIResponse>(new IxtedexAPIRequest() { Cmd = "list_store" }, true).Status;
                if (status != "OK")
                    throw new InvalidOperationException("The stub back office does not answer at " + ApiUrl);
            }
            IxtedexMobileAppConfiguration configuration = IxtedexMobileAppConfiguration.Instance;
            configuration.APIURL = ApiUrl;
            if (configuration.CurrentStoreId != 1)
                configuration.CurrentStoreId = 1;
            if (configuration.GUNAppConfiguration != mode)
                configuration.GUNAppConfiguration = mode;
            configuration.IsInventoryInProgress = false;
            configuration.IsInventoryInProgressOthers = false;
        }

        /// <summary>
        /// The main form, shown, in that mode, with the back office's products and stores stored
        /// locally, and the screen loaded.
        /// </summary>
        public static IxtedexMobileAppMainForm OpenMainForm(GUNAppConfigurationType mode, UserControl screen)
        {
            Prepare(mode);
            APIRequestHandler.RefreshProductList(null);
            APIRequestHandler.RefreshStoreList(new ComboBox(), null, false, false);
            var mainForm = new IxtedexMobileAppMainForm();
            mainForm.Show();
            mainForm.LoadUC(screen);
            return mainForm;
        }

        /// <summary>Forgets the loaded settings, so the next access reads them from the database.</summary>
        public static void ReloadConfiguration()
        {
            typeof(IxtedexMobileAppConfiguration).GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        }
    }

    /// <summary>What the stub back office received, read from its log (one JSON line a request).</summary>
    public static class StubBackOffice
    {
        public static JObject LastRequest(string cmd)
        {
            string dir = Environment.GetEnvironmentVariable("IXTEDEX_API_DIR") ?? Path.Combine(Path.GetDirectoryName(typeof(StubBackOffice).Assembly.Location), "../../../../.stub-api");
            string log = Path.Combine(dir, "server-" + TestEnvironment.ApiPort + ".log");
            return File.ReadAllLines(log).Where(c => c.StartsWith("{")).Select(c => JObject.Parse(c)["request"] as JObject)
                .Last(c => c != null && (string)c["Cmd"] == cmd);
        }
    }

    /// <summary>
    /// Runs UI work on the test's thread: pumps messages and answers the message boxes it shows.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// Runs the action, answering each message box, and handing each other modal dialog once to
        /// the dialog action; returns the texts the message boxes showed.
        /// </summary>
        public static List<string> Answering(DialogResult answer, Action action, Action<Form> dialog = null)
        {
            var shown = new List<string>();
            var handled = new HashSet<Form>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (form.GetType().Name == "MessageBoxForm" && form.Visible)
                    {
                        shown.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form));
                        form.DialogResult = answer;
                    }
                    else if (dialog != null && form.Modal && form.Visible && handled.Add(form))
                    {
                        form.BeginInvoke(new Action(() => dialog(form)));
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return shown;
        }

        /// <summary>Pumps messages until the condition holds, for at most ten seconds.</summary>
        public static bool PumpUntil(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return condition();
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static void Click(Control parent, string buttonName)
        {
            Find<Button>(parent, buttonName).PerformClick();
        }

        public static T OpenForm<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().LastOrDefault();
        }
    }
}
