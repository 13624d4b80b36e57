/*
 * Converts between objects, files and XmlDocument. Get serializes an object with XmlSerializer
 * through a string. GetList loads request files and rewrites one named element in each to mark it
 * as a test or not.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace TELROLIX.WebServiceApp.Services
{
    internal class XmlDocumentFactory
    {   
        /// <summary>
        /// The type argument drives serialization, so it must match or be a base of the object's
        /// runtime type.
        /// </summary>
        public XmlDocument Get(object obj, System.Type type)
        {
            XmlDocument document = new XmlDocument();
            XmlSerializer xmlSerializer = new XmlSerializer(type);
            System.IO.StringWriter textWriter = new System.IO.StringWriter();
            xmlSerializer.Serialize(textWriter, obj);
            document.LoadXml(textWriter.ToString());

            return document;
        }

        public IEnumerable<XmlDocument> GetList(IEnumerable<string> filePaths, string testNodeName, bool isTest)
        {
            List<XmlDocument> documents = new List<XmlDocument>();

            // A null path list gives an empty result. A file that fails to load throws out of the
            // loop, and no documents are returned.
            if (filePaths != null)
            {
                foreach (string filePath in filePaths)
                {
                    documents.Add(GetRequest(filePath, testNodeName, isTest));
                }
            }

            return documents;
        }

        private XmlDocument GetRequest(string fileName, string testNodeName, bool isTest)
        {
            XmlDocument document = new XmlDocument();
            // With no resolver, external DTDs and entities named in the file are not fetched.
            document.XmlResolver = null;
            document.Load(fileName);

            XDocument xDocument = XDocument.Parse(document.OuterXml.Trim());
            // Every element with this name gets "true" or "false", because bool.ToString gives
            // "True" or "False" before it is lowercased. A file without such an element passes
            // through unchanged.
            xDocument.Descendants(testNodeName).ToList().ForEach(e => e.SetValue(isTest.ToString().ToLower()));

            document = new XmlDocument();
            using (var reader = xDocument.CreateReader())
            {
                document.Load(reader);
            }

            return document;
        }
    }
}
