using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace CustomExplorer
{
    /// <summary>
    /// Версия программы и проверка обновлений. The update server's address is the "UpdateServer"
    /// setting of the program's own config file; the server holds the newest version in version.txt.
    /// </summary>
    public static class Version
    {
        // Set by SetSettings from the window title.
        public static string version = "";
        // The newest version on the update server; empty when the server can't be reached.
        public static string vers_update = "";
        // Whether the last Check found a newer version.
        public static bool find = false;

        /// <summary>
        /// Reads the newest version from the update server into vers_update.
        /// </summary>
        public static void GetVersUpdate()
        {
            vers_update = "";
            try
            {
                // The config of this assembly, not of the process that loaded it.
                Configuration config = ConfigurationManager.OpenExeConfiguration(typeof(Version).Assembly.Location);
                string server = config.AppSettings.Settings["UpdateServer"].Value;
                WebRequest request = WebRequest.Create(server + "version.txt");
                request.Timeout = 3000;
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    vers_update = reader.ReadToEnd().Trim();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Checks the update server and tells the user when a newer version is there.
        /// </summary>
        public static void Check()
        {
            GetVersUpdate();
            find = vers_update != "" && new System.Version(vers_update) > new System.Version(version);
            if (find)
            {
                MessageBox.Show("Доступна новая версия " + vers_update + "!", "Установщик");
            }
        }
    }
}
