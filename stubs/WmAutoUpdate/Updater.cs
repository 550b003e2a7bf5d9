// Stand-in for WmAutoUpdate.Updater, the Windows Mobile auto-update client: it fetches the update
// manifest at the URL, compares the version it names with the running program's and tells the
// user when a newer one exists. Any network or format failure is silent.
using System;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace WmAutoUpdate
{
    public class Updater
    {
        private readonly string _url;

        public Updater(string url)
        {
            _url = url;
        }

        public void CheckForNewVersion()
        {
            try
            {
                WebRequest request = WebRequest.Create(_url);
                request.Timeout = 5000;
                XmlDocument manifest = new XmlDocument();
                using (WebResponse response = request.GetResponse())
                    manifest.Load(response.GetResponseStream());

                XmlNode versionNode = manifest.SelectSingleNode("//*[translate(local-name(), 'VERSION', 'version') = 'version']");
                Version available = new Version(versionNode.InnerText.Trim());
                Version running = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version;
                if (available > running)
                    MessageBox.Show("A new version (" + available + ") is available.", "Update");
            }
            catch (Exception)
            {
            }
        }
    }
}
