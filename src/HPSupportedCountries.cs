/*
 * Reads country and region data from an XML resource embedded in this assembly, loaded once by the
 * constructor. CountrySection selects the root child named by the UI language, falling back to
 * "en-US". The two list methods read the "CountryByRegion" element, whose children are regions and
 * whose grandchildren are locations. Each accessor returns null when the resource was not found.
 */
namespace IXVEVO.SupportFramework.Localization
{
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Xml;

    public class HPSupportedCountries
    {
        private XmlDocument _doc;

        public HPSupportedCountries()
        {
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("IXVEVO.SupportFramework.Localization.CountryNames.xml");
            if (stream != null)
            {
                this._doc = new XmlDocument();
                this._doc.Load(stream);
                // The stream is released right after loading, and every member reads only the
                // in-memory document.
                stream.Close();
            }
        }

        public XmlNode CountrySection
        {
            get
            {
                if (this._doc != null)
                {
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

        public List<string> GetRegionList()
        {
            if (this._doc != null)
            {
                XmlNode node = this._doc.DocumentElement.SelectSingleNode("CountryByRegion");
                if (node == null)
                {
                    return null;
                }
                XmlNodeList childNodes = node.ChildNodes;
                if (childNodes == null)
                {
                    return null;
                }
                // A "CountryByRegion" element with no children yields null rather than an empty
                // list.
                if (childNodes.Count == 0)
                {
                    return null;
                }
                List<string> list = new List<string>();
                foreach (XmlNode regionNode in childNodes)
                {
                    // The list holds element names, not their text, and these names are what
                    // GetLocationList accepts as regionCode.
                    list.Add(regionNode.Name);
                }
                return list;
            }
            return null;
        }

        public List<string> GetLocationList(string regionCode)
        {
            if (this._doc != null)
            {
                // regionCode is used as an XPath expression, so it must be a valid element name
                // and matches case-sensitively.
                XmlNode node = this._doc.DocumentElement.SelectSingleNode("CountryByRegion").SelectSingleNode(regionCode);
                // An unknown region gives null, while a known region with no children gives an
                // empty list.
                if (node == null)
                {
                    return null;
                }
                List<string> list = new List<string>();
                foreach (XmlNode locationNode in node.ChildNodes)
                {
                    list.Add(locationNode.Name);
                }
                return list;
            }
            return null;
        }
    }
}
