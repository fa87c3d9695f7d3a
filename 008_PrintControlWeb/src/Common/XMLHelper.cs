/*
 * Loads an XML string once and returns the inner text of the first XPath match, giving an empty
 * string whenever loading failed or nothing matches.
 */
using System;
using System.Xml;

namespace PrintControl.Web.Common
{
    public class XMLHelper
    {
        readonly XmlDocument doc = new XmlDocument();

        public XMLHelper(string xml)
        {
            try
            {
                // A null resolver keeps the document from fetching external entities or DTDs.
                this.doc.XmlResolver = null;
                this.doc.LoadXml(xml);
            }
            catch (Exception)
            {
            }
        }

        public string SelectSingleNode(string path)
        {
            try
            {
                return this.doc.SelectSingleNode(path).InnerText;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
