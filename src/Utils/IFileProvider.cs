/*
 * Supplies file content in four forms: XPathDocument, XmlDocument, text or raw bytes.
 */
using System.Xml;
using System.Xml.XPath;

namespace SelvoTro.KanaPuddle.Utils
{
    internal interface IFileProvider
    {
        XPathDocument GetAsXPathDocument();
        XmlDocument GetAsXmlDocument();
        string GetAsText();
        byte[] GetAsBytes();
    }
}
