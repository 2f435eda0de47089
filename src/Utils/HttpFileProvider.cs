/*
 * Fetches the resource at a fixed URL with an HTTP GET and returns it as an XPathDocument, an
 * XmlDocument, UTF-8 text, or raw bytes. Each method sends its own request and caches nothing, so
 * every call is a separate round trip. The response and its stream are disposed before returning.
 * Network or HTTP failures from GetResponse reach the caller unchanged.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.XPath;

namespace SelvoTro.KanaPuddle.Utils
{
    internal class HttpFileProvider : IFileProvider
    {
        private string url;

        /// <summary>
        /// Only null is rejected here. A malformed URL fails later, in WebRequest.Create, on the
        /// first fetch.
        /// </summary>
        public HttpFileProvider(string url)
        {
            if (url == null)
                throw new ArgumentNullException("url");

            this.url = url;
        }

        public XPathDocument GetAsXPathDocument()
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "GET";

            using (WebResponse response = request.GetResponse())
            {
                using (Stream stream = response.GetResponseStream())
                {
                    XmlReaderSettings settings = new XmlReaderSettings();
                    // DTDs in the document are parsed, but with no resolver, external DTDs and
                    // entities it references are not fetched.
                    settings.DtdProcessing = DtdProcessing.Parse;
                    settings.XmlResolver = null;

                    // XPathDocument reads the whole document in its constructor, so it is complete
                    // before the using blocks dispose the stream.
                    return new XPathDocument(XmlReader.Create(stream, settings));
                }
            }
        }

        public XmlDocument GetAsXmlDocument()
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "GET";

            using (WebResponse response = request.GetResponse())
            {
                // UTF-8 is the fallback; StreamReader still switches encoding if the body starts
                // with a byte order mark.
                using (StreamReader streamReader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    XmlDocument document = new XmlDocument();
                    document.XmlResolver = null;
                    document.Load(streamReader);

                    return document;
                }
            }
        }

        public string GetAsText()
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "GET";

            using (WebResponse response = request.GetResponse())
            {
                using (StreamReader streamReader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    return streamReader.ReadToEnd();
                }
            }
        }

        public byte[] GetAsBytes()
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "GET";

            using (WebResponse response = request.GetResponse())
            {
                using (BinaryReader reader = new BinaryReader(response.GetResponseStream()))
                {
                    using (MemoryStream writer = new MemoryStream())
                    {
                        // Reads in 1024-byte chunks until ReadBytes returns an empty array at end
                        // of stream. For example, a 2500-byte body gives chunks of 1024, 1024, and
                        // 452 bytes, then an empty read that ends the loop.
                        const int bufferSize = 1024;
                        byte[] buffer;

                        while ((buffer = reader.ReadBytes(bufferSize)) != null && buffer.Length > 0)
                        {
                            writer.Write(buffer, 0, buffer.Length);
                        }

                        return writer.ToArray();
                    }
                }
            }
        }
    }
}
