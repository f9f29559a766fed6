/*
 * RegistryAccess keeps string settings in an XML file named fakeReg.xml under an Elmenia folder in
 * the per-user or machine-wide application data directory. Keys live at
 * Software/Elmenia/SubKey/key inside the file. Reads first check an optional in-memory phone
 * settings document that callers assign through xmlPhoneSettings, and only then read the file.
 * Writes load the file, creating or recreating an empty Software/Elmenia skeleton through
 * MakeFakeRegFile when it is missing or unreadable, then store the value as CDATA and save the
 * whole document back. Every public method catches its exceptions, so failures show up as empty
 * results or writes that did not happen.
 */
using System;
using System.Xml;
using System.Collections;
using System.IO;

namespace Elmenia.Registry
{
    /// <summary>
    /// Chooses which application data folder holds the settings file; every method builds its path
    /// from this choice.
    /// </summary>
    public enum RegistryScope
    {
        /// <summary>
        /// Default
        /// </summary>
        ONLY_THIS_USER,
        /// <summary>
        /// Maps to the machine-wide common application data folder rather than the per-user local
        /// one.
        /// </summary>
        ONLY_THIS_COMPUTER
    }

    public class RegistryAccess
    {
        private const string SOFTWARE_KEY = "Software";
        private const string COMPANY_NAME = "Elmenia";
        /// <summary>
        /// Optional document assigned by callers, shared by all calls; GetStringRegistryValue looks
        /// up keys under its XML/phoneSettings element before it reads the file.
        /// </summary>
        private static XmlDocument xmlPhoneSetting;

        /// <summary>
        /// this is xml phone settings to read 
        /// </summary>
        public static XmlDocument xmlPhoneSettings
        {
            get { return xmlPhoneSetting; }
            set { xmlPhoneSetting = value; }
        }

        /// <summary>
        /// Reads Software/Elmenia/SubKey/key from the settings file and returns its trimmed text,
        /// or an empty string when the file, subkey or key is missing or anything throws, for
        /// example when the root element is not Software.
        /// </summary>
        private static string FetchStringRegistryValue(string key, string SubKey, RegistryScope scope)
        {
            string value = string.Empty;
            // With a scope outside the two enum values this stays empty, so the path below becomes
            // the relative Elmenia/fakeReg.xml under the current directory.
            string appDataFolder = "";
            if (scope == RegistryScope.ONLY_THIS_USER)
            {
                appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            }
            else if (scope == RegistryScope.ONLY_THIS_COMPUTER)
            {
                appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            }
            try
            {
                XmlDocument doc = new XmlDocument();
                // Clearing the resolver means the parser does not fetch external DTDs or entities
                // referenced by the file.
                doc.XmlResolver = null;
                string fakeRegFilePath = Path.Combine(appDataFolder, COMPANY_NAME, "fakeReg.xml");
                if (File.Exists(fakeRegFilePath))
                {
                    // Sharing ReadWrite lets this read open the file while another handle still
                    // has it open for writing.
                    using (FileStream fs = new FileStream(fakeRegFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        doc.Load(fs);
                    }

                    // On the document node this matches only a root element named Software.
                    XmlNode softwareNode = doc.SelectSingleNode(SOFTWARE_KEY);
                    XmlNode companyNode = softwareNode.SelectSingleNode(COMPANY_NAME);
                    XmlNode subKeyNode = companyNode.SelectSingleNode(SubKey);

                    if (subKeyNode != null)
                    {
                        XmlNode searchedKeyNode = subKeyNode.SelectSingleNode(key);
                        if (searchedKeyNode != null)
                        {
                            value = searchedKeyNode.InnerText.Trim();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return value;
        }
        /// <summary>
        /// help get a single value from the xml if present else from the registry
        /// </summary>
        /// <param name="key"></param>
        /// <param name="SubKey"></param>
        /// <param name="scope"></param>
        /// <returns></returns>
        public static string GetStringRegistryValue(string key, string SubKey, RegistryScope scope)
        {
            string value = string.Empty;
            try
            {
                // Lookup order is phone settings document, then file. The phone settings lookup
                // uses only the key; SubKey and scope matter only for the file fallback.
                if (xmlPhoneSetting != null)
                {
                    XmlNode xmlNode = xmlPhoneSetting.SelectSingleNode("XML");
                    // A document without an XML root leaves this null, which sends the lookup to
                    // the file as well.
                    XmlNode phoneSettingsNode = xmlNode == null ? null : xmlNode.SelectSingleNode("phoneSettings");
                    if (phoneSettingsNode != null)
                    {
                        XmlNode searchedKeyNode = phoneSettingsNode.SelectSingleNode(key);
                        if (searchedKeyNode != null)
                        {
                            value = searchedKeyNode.InnerText.Trim();
                        }
                        else
                        {
                            value = FetchStringRegistryValue(key, SubKey, scope);
                        }
                    }
                    else
                    {
                        value = FetchStringRegistryValue(key, SubKey, scope);
                    }
                }
                else
                {
                    value = FetchStringRegistryValue(key, SubKey, scope);
                }

            }
            catch (Exception)
            {
            }
            return value;
        }
        /// <summary>
        /// help set a single key value into the registry
        /// </summary>
        /// <param name="key"></param>
        /// <param name="keyValue"></param>
        /// <param name="SubKey"></param>
        /// <param name="scope"></param>
        public static void SetStringRegistryValue(string key, string keyValue, string SubKey, RegistryScope scope)
        {
            // Same folder choice as in FetchStringRegistryValue; the read and write paths must
            // agree for stored values to be found again.
            string appDataFolder = "";
            if (scope == RegistryScope.ONLY_THIS_USER)
            {
                appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            }
            else if (scope == RegistryScope.ONLY_THIS_COMPUTER)
            {
                appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            }
            try
            {
                XmlDocument doc = new XmlDocument();
                string fakeRegFilePath = Path.Combine(appDataFolder, COMPANY_NAME, "fakeReg.xml");
                // A missing file is first created as an empty skeleton so the load below has
                // something to open.
                if (!File.Exists(fakeRegFilePath))
                {
                    doc = MakeFakeRegFile(appDataFolder, fakeRegFilePath);
                }
                // Set only after the file opens, parses and has a Software root element; a missing
                // Elmenia element below it does not clear this flag.
                bool fileAccessed = false;
                try
                {
                    using (FileStream fs = new FileStream(fakeRegFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        try
                        {
                            doc.XmlResolver = null;
                            doc.Load(fs);
                            try
                            {
                                XmlNode softwareNode = doc.SelectSingleNode(SOFTWARE_KEY);
                                XmlNode companyNode = softwareNode.SelectSingleNode(COMPANY_NAME);
                                fileAccessed = true;
                            }
                            catch { }
                        }
                        catch { }
                    }
                }
                catch { }
                // Recovery path: MakeFakeRegFile deletes the existing file and writes a new
                // skeleton, so every value previously stored in an unreadable file is lost before
                // this value is written.
                if (!fileAccessed)
                {
                    doc = MakeFakeRegFile(appDataFolder, fakeRegFilePath);
                    try
                    {
                        using (FileStream fs = new FileStream(fakeRegFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            try
                            {
                                doc.XmlResolver = null;
                                doc.Load(fs);
                                try
                                {
                                    XmlNode softwareNode = doc.SelectSingleNode(SOFTWARE_KEY);
                                    XmlNode companyNode = softwareNode.SelectSingleNode(COMPANY_NAME);
                                    fileAccessed = true;
                                }
                                catch { }
                            }
                            catch { }
                        }
                    }
                    catch { }
                }
                // If even the freshly created file cannot be read, the value is dropped without
                // notice.
                if (!fileAccessed)
                {
                    return;
                }
                // Splits any CDATA terminator across two sections so the value survives wrapping.
                // For example, "a]]>b" becomes "<![CDATA[a]]]]><![CDATA[>b]]>", two sections
                // holding "a]]" and ">b", whose InnerText reads back as "a]]>b". A null value
                // yields an empty CDATA section.
                keyValue = keyValue == null ? null : keyValue.Replace("]]>", "]]]]><![CDATA[>");
                XmlNode softwareNode1 = doc.SelectSingleNode(SOFTWARE_KEY);
                XmlNode companyNode1 = softwareNode1.SelectSingleNode(COMPANY_NAME);
                // Key and SubKey are used as XPath expressions when searching and as element names
                // when creating, so they must be valid XML names for the create branches to
                // succeed.
                XmlNode subKeyNode = companyNode1.SelectSingleNode(SubKey);

                if (subKeyNode != null)
                {
                    XmlNode searchedKeyNode = subKeyNode.SelectSingleNode(key);
                    if (searchedKeyNode != null)
                    {
                        // Overwrites only the first matching key element; any duplicates with the
                        // same name are left as they are.
                        searchedKeyNode.InnerXml = "<![CDATA[" + keyValue + "]]>";
                    }
                    else
                    {
                        XmlElement key1 = doc.CreateElement(key);
                        key1.InnerXml = "<![CDATA[" + keyValue + "]]>";
                        subKeyNode.AppendChild(key1);
                    }
                }
                else
                {
                    // Creates the missing subkey directly under the Elmenia element and puts the
                    // new key inside it.
                    XmlElement subKey1 = doc.CreateElement(SubKey);
                    companyNode1.AppendChild(subKey1);

                    XmlElement key1 = doc.CreateElement(key);
                    key1.InnerXml = "<![CDATA[" + keyValue + "]]>";
                    subKey1.AppendChild(key1);
                }
                // Rewrites the whole file from the in-memory document; the read stream is already
                // closed at this point.
                doc.Save(fakeRegFilePath);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// help get all values under a registry key
        /// </summary>
        /// <param name="SubKey"></param>
        /// <param name="scope"></param>
        /// <returns></returns>
        public static ArrayList GetArrayRegistryValues(string SubKey, RegistryScope scope)
        {
            // Returns the trimmed text of every child of Software/Elmenia/SubKey in document
            // order, ignoring the element names; the list is empty when the file or subkey is
            // missing or anything throws.
            ArrayList values = new ArrayList();
            string appDataFolder = "";
            if (scope == RegistryScope.ONLY_THIS_USER)
            {
                appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            }
            else if (scope == RegistryScope.ONLY_THIS_COMPUTER)
            {
                appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            }
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                string fakeRegFilePath = Path.Combine(appDataFolder, COMPANY_NAME, "fakeReg.xml");
                if (File.Exists(fakeRegFilePath))
                {
                    using (FileStream fs = new FileStream(fakeRegFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        doc.Load(fs);
                    }
                    XmlNode softwareNode = doc.SelectSingleNode(SOFTWARE_KEY);
                    XmlNode companyNode = softwareNode.SelectSingleNode(COMPANY_NAME);
                    XmlNode subKeyNode = companyNode.SelectSingleNode(SubKey);

                    if (subKeyNode != null)
                    {
                        // Whitespace between elements is not kept by a default XmlDocument load,
                        // so normally only key elements appear here.
                        XmlNodeList searchedKeyChilds = subKeyNode.ChildNodes;
                        foreach (XmlNode child in searchedKeyChilds)
                        {
                            values.Add(child.InnerText.Trim());
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return values;
        }

        #region Helping Functions
        /// <summary>
        /// Builds a document holding only a UTF-8 declaration and an empty Software/Elmenia tree,
        /// makes sure the Elmenia folder exists, replaces any existing file with it, and returns
        /// the in-memory document even if saving failed.
        /// </summary>
        private static XmlDocument MakeFakeRegFile(string appDataFolder, string fakeRegFilePath)
        {
            XmlDocument doc = new XmlDocument();

            try
            {
                XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", "yes");
                doc.AppendChild(xmldecl);

                XmlElement softwareElem = doc.CreateElement(SOFTWARE_KEY);
                XmlElement companyElem = doc.CreateElement(COMPANY_NAME);

                doc.AppendChild(softwareElem);
                softwareElem.AppendChild(companyElem);

                if (!Directory.Exists(Path.Combine(appDataFolder, COMPANY_NAME)))
                {
                    Directory.CreateDirectory(Path.Combine(appDataFolder, COMPANY_NAME));
                }
                // Deleting first discards whatever the old file held, readable or not, before the
                // skeleton is written in its place.
                if (File.Exists(fakeRegFilePath))
                {
                    File.Delete(fakeRegFilePath);
                }
                doc.Save(fakeRegFilePath);
            }
            catch { }

            return doc;
        }

        #endregion
    }
}
