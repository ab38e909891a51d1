using System;
using System.Configuration;
using System.Net;
using System.Reflection;

namespace MeshWorkshopGL
{
    /// <summary>
    /// Asks the update address in the settings (appSettings "UpdateUrl") for the newest version
    /// number and tells the user when it is higher than the running one. No answer, or one that
    /// is not a version, is passed over in silence.
    /// </summary>
    public class cUpdater
    {
        public void CheckIfUpdate()
        {
            Version current = Assembly.GetExecutingAssembly().GetName().Version;
            Version newest;
            try
            {
                using (WebClient web = new WebClient())
                {
                    if (!Version.TryParse(web.DownloadString(ConfigurationManager.AppSettings["UpdateUrl"]).Trim(), out newest))
                        return;
                }
            }
            catch (Exception)
            {
                return;
            }

            if (newest > current)
            {
                Program.FMain.MsgBox("Version " + newest + " is out, you have version " + current + ".");
            }
        }
    }
}
