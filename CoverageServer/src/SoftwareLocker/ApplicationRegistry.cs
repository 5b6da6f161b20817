/*
 * Stores settings in the manner of a registry inside one XML file under the common application
 * data folder, in a folder named for the company and a file named for the product with a .Config
 * suffix. AppRegistry opens or creates that file and wraps its root element in an AppRegistryKey.
 * Keys are nested elements, and values are child elements that hold a Value and a Type attribute.
 * Every CreateSubKey and SetValue writes the whole document back to the file it was loaded from.
 */
using System;
using System.Diagnostics;
using System.Xml;
using System.IO;
using System.Reflection;

namespace SoftwareLocker
{
    public class AppRegistry
    {
        public static AppRegistryKey AppRegistryKey
        {

            get
            {
                // The company and product names come from the version resource of the program that
                // was started, not from this library.
                FileVersionInfo fivExeInfo = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location);
                //This is the Application folder
                string coName = fivExeInfo.CompanyName;
                //This is the xml file name
                string fileName = fivExeInfo.ProductName + ".Config";
                string configPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                configPath = configPath + "\\" + coName;
                if (!Directory.Exists(configPath)) Directory.CreateDirectory(configPath);
                XmlDocument doc = new XmlDocument();
                doc.LoadXml("<Main/>");
                if (File.Exists(configPath + "\\" + fileName)) doc.Load(configPath + "\\" + fileName);
                else doc.Save(configPath + "\\" + fileName);
                return new AppRegistryKey(doc.DocumentElement);
            }
        }

        public static AppRegistryKey GetAppRegistryKey(string companyName, string appName)
        {
            appName += ".Config";
            string configPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            configPath = configPath + "\\" + companyName;
            if (!Directory.Exists(configPath)) Directory.CreateDirectory(configPath);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<Main/>");
            // A new file is loaded after saving, so the document has the BaseURI that the saves use.
            if (!File.Exists(configPath + "\\" + appName)) doc.Save(configPath + "\\" + appName);
            doc.Load(configPath + "\\" + appName);
            return new AppRegistryKey(doc.DocumentElement);
        }
    }
    public class AppRegistryKey
    {
        private XmlElement DocElement;
        internal AppRegistryKey(XmlElement docElement)
        {
            DocElement = docElement;
        }
        /// <summary>
        /// Walks the backslash-separated path, creates each missing element and then saves the
        /// document; existing elements are reused, so calling it twice with the same path adds
        /// nothing.
        /// </summary>
        public AppRegistryKey CreateSubKey(string subkey)
        {
            XmlElement subElement = this.DocElement;
            foreach (string subpath in subkey.Split('\\'))
            {
                string name = "";
                // A part that is not a legal XML name is encoded, so "1abc" becomes "_x0031_abc";
                // OpenSubKey encodes parts the same way, so both methods find the same element.
                try { name = XmlConvert.VerifyName(subpath); }
                catch (Exception) { name = XmlConvert.EncodeName(subpath); }
                XmlElement element = subElement.SelectSingleNode(name) as XmlElement;
                if (element == null) element = subElement.AppendChild(subElement.OwnerDocument.CreateElement(name)) as XmlElement;
                subElement = element;
            }
            // The file path comes from the document's BaseURI, which is set only when the document
            // was loaded from a file.
            subElement.OwnerDocument.Save(new Uri(subElement.OwnerDocument.BaseURI).LocalPath);
            return new AppRegistryKey(subElement);
        }
        /// <summary>
        /// The write flag has no effect; every key can be written.
        /// </summary>
        public AppRegistryKey OpenSubKey(string subkey, bool write)
        {
            return OpenSubKey(subkey);
        }
        public AppRegistryKey OpenSubKey(string subkey)
        {
            XmlElement subElement = this.DocElement;
            foreach (string subpath in subkey.Split('\\'))
            {
                string name = "";
                try { name = XmlConvert.VerifyName(subpath); }
                catch (Exception) { name = XmlConvert.EncodeName(subpath); }
                XmlElement element = subElement.SelectSingleNode(name) as XmlElement;
                // A missing part ends the lookup with null, and nothing is created or saved.
                if (element == null) return null;
                subElement = element;
            }
            return new AppRegistryKey(subElement);
        }

        public void SetValue(string name, object value)
        {
            // The V_ prefix keeps value elements apart from subkey elements under the same parent.
            name = "V_" + name;
            XmlElement element = DocElement.SelectSingleNode(name) as XmlElement;
            if (element == null) element = DocElement.AppendChild(DocElement.OwnerDocument.CreateElement(name)) as XmlElement;
            // For example, SetValue("Count", 5) stores <V_Count Value="5" Type="System.Int32"/>
            // and saves the file.
            element.SetAttribute("Value", value.ToString());
            element.SetAttribute("Type", value.GetType().FullName);
            element.OwnerDocument.Save(new Uri(element.OwnerDocument.BaseURI).LocalPath);
        }

        public object GetValue(string name)
        {
            name = "V_" + name;
            XmlElement element = DocElement.SelectSingleNode(name) as XmlElement;
            if (element == null) return null;
            string value = element.GetAttribute("Value");
            string type = element.GetAttribute("Type");
            // Only string, int, long and bool are turned back into their types; any other stored
            // type gives null, and text that fails to parse gives 0 or false.
            if (type == typeof(string).FullName) return value;
            if (type == typeof(int).FullName) { int intValue = 0; int.TryParse(value, out intValue); return intValue; }
            if (type == typeof(long).FullName) { long longValue = 0; long.TryParse(value, out longValue); return longValue; }
            if (type == typeof(bool).FullName) { bool boolValue = false; bool.TryParse(value, out boolValue); return boolValue; }
            return null;
        }
    }
}
