namespace SoftwareLocker {
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// Opens an XML settings file under the machine-wide application data folder, creating the
    /// folder and an empty file when they are missing, and hands back its root element as an
    /// AppRegistryKey.
    /// </summary>
    public class AppRegistry {
        public static AppRegistryKey AppRegistryKey {
            get {

                // The folder and file names come from the entry assembly's version info, so every
                // process started from a different executable gets its own file.
                FileVersionInfo f = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location);

                string appCompanyName = f.CompanyName;
                string appName = f.ProductName + ".Config";

                string appDataPath = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
                appDataPath = appDataPath + "\\" + appCompanyName;

                if (!Directory.Exists(appDataPath)) {
                    Directory.CreateDirectory(appDataPath);
                }

                XmlDocument xmlDoc = new XmlDocument();
                // An empty Main root is in place before the file check, so a first run saves a
                // valid document and later runs overwrite it by loading.
                xmlDoc.LoadXml("<Main/>");

                if (File.Exists(appDataPath + "\\" + appName)) {
                    xmlDoc.Load(appDataPath + "\\" + appName);
                } else {
                    xmlDoc.Save(appDataPath + "\\" + appName);
                }
                return new AppRegistryKey(xmlDoc.DocumentElement);
            }
        }




        public static AppRegistryKey GetAppRegistryKey(string companyName, string appName) {

            // Callers pass the bare product name; the suffix keeps the file name matching the one
            // the property builds.
            appName += ".Config";

            string appDataPath = Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
            appDataPath = appDataPath + "\\" + companyName;


            if (!Directory.Exists(appDataPath)) {
                Directory.CreateDirectory(appDataPath);
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml("<Main/>");

            if (File.Exists(appDataPath + "\\" + appName)) {
                xmlDoc.Load(appDataPath + "\\" + appName);
            } else {
                xmlDoc.Save(appDataPath + "\\" + appName);
            }

            return new AppRegistryKey(xmlDoc.DocumentElement);
        }


    }
}
