/*
 * Reads language display names from an XML resource embedded in this assembly and answers lookups
 * against it. Each instance loads the resource once in its constructor. LanguageSection then picks
 * the child of the root element named by the current UI language, or "en-US" when that child is
 * absent. Both static helpers build a fresh instance, so every call reloads the resource, and both
 * return null when the resource or the section is missing.
 */
namespace IXVEVO.SupportFramework.Localization
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Xml;

    public class CustomerProfileLanguage
    {
        private XmlDocument _doc;

        public CustomerProfileLanguage()
        {
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("IXVEVO.SupportFramework.Localization.LanguageNames.xml");
            // When the embedded resource is not found, _doc stays null and LanguageSection returns
            // null.
            if (stream != null)
            {
                this._doc = new XmlDocument();
                this._doc.Load(stream);
                // Once loaded, the stream is closed and all later reads use the in-memory
                // document.
                stream.Close();
            }
        }

        public XmlNode LanguageSection
        {
            get
            {
                if (this._doc != null)
                {
                    // The UI language code, such as "fr-FR", is used directly as an XPath element
                    // name, so only an exact, case-sensitive tag match is found.
                    XmlNode node = this._doc.DocumentElement.SelectSingleNode(IXVEVO.SupportFramework.Common.AppProperties.SupportAssistantCommon.UILanguage);
                    if (node == null)
                    {
                        node = this._doc.DocumentElement.SelectSingleNode("en-US");
                    }
                    return node;
                }
                return null;
            }
        }

        public static Dictionary<string, string> GetLanguageCodePairs()
        {
            Dictionary<string, string> dataSource = new Dictionary<string, string>();
            CustomerProfileLanguage language = new CustomerProfileLanguage();
            // Sets the calling thread's culture as a lasting side effect. The string sort below
            // compares with the current culture, so the order follows the UI language.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(IXVEVO.SupportFramework.Common.AppProperties.SupportAssistantCommon.UILanguage);
            XmlNode languageSection = language.LanguageSection;
            if (languageSection == null)
            {
                return null;
            }
            foreach (XmlNode languageNode in languageSection.ChildNodes)
            {
                // Each child element name becomes a key, so two children with the same name make
                // Add throw.
                dataSource.Add(languageNode.Name, languageNode.InnerText);
            }
            // Entries are sorted by display name, not by code, and the dictionary is rebuilt from
            // that sorted sequence.
            return dataSource.OrderBy(entry => entry.Value).ToDictionary(pair => pair.Key, pair => pair.Value);
        }

        public static string GetLanguageByCode(string LanguageCode)
        {
            if (string.IsNullOrEmpty(LanguageCode))
            {
                return null;
            }
            // XPath names are case-sensitive, so after lowercasing, "EN" and "en" both match only
            // a child element named "en".
            string code = LanguageCode.ToLowerInvariant();
            CustomerProfileLanguage language = new CustomerProfileLanguage();
            XmlNode languageSection = language.LanguageSection;
            if (languageSection != null)
            {
                XmlNode languageNode = languageSection.SelectSingleNode(code);
                if (languageNode != null)
                {
                    return languageNode.InnerText;
                }
                // Unknown codes return the name stored under "en", or null when "en" is missing too.
                return code == "en" ? null : GetLanguageByCode("en");
            }
            return null;
        }
    }
}
