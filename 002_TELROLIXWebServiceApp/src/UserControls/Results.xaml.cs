/*
 * Shows sent requests and received responses as indented XML text, each list in its own expander
 * with its count. DisplayResults treats a null list as empty, clears both boxes and appends every
 * document under a numbered separator. Documents are serialized again through XDocument before
 * display. Expanding or collapsing a section resizes its grid row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Xml;
using System.IO;
using System.Xml.Linq;

namespace TELROLIX.WebServiceApp.UserControls
{
    /// <summary>
    /// Interaction logic for Results.xaml
    /// </summary>
    public partial class Results : UserControl
    {
        public Results()
        {
            InitializeComponent();
        }

        private void OnExpander_Change(object sender, RoutedEventArgs e)
        {
            //easiest way to handle the row expand since using Grid there seemed to be no other way
            //uses the [Row] property to get the current grid row of Expander
            Expander expander = (Expander)sender;
            // The expander must sit directly in a Grid; any other parent makes this cast throw.
            Grid parent = (Grid)expander.Parent;
            int index = Grid.GetRow(expander);
            RowDefinition row = parent.RowDefinitions[index];
            // Star height lets an expanded section take the remaining space, while Auto shrinks a
            // collapsed one to its header.
            GridUnitType unit = expander.IsExpanded ? GridUnitType.Star : GridUnitType.Auto;
            row.Height = new GridLength(1, unit);
        }

        public void DisplayResults(IEnumerable<XmlDocument> requests, IEnumerable<XmlDocument> responses)
        {
            if (requests == null) requests = new List<XmlDocument>();
            if (responses == null) responses = new List<XmlDocument>();
            
            expRequests.Header = String.Format("Requests ({0}):", requests.Count().ToString());
            expResponses.Header = String.Format("Responses ({0}):", responses.Count().ToString());
            
            txtRequest.Text = "";
            txtResponse.Text = "";

            // Numbering starts at 1 and restarts for the responses, so request 1 and response 1
            // share a number only when both lists keep the same order.
            int index = 1;
            foreach (XmlDocument node in requests)
            {
                AppendResult(txtRequest, index, true, FormatXml(node));
                index++;
            }

            index = 1;
            foreach (XmlDocument node in responses)
            {
                AppendResult(txtResponse, index, false, FormatXml(node));
                index++;
            }    
        }
        
        private void AppendResult(TextBox textbox, int index, bool isRequest, string xml)
        {
            string requestResponse = isRequest ? "Request" : "Response";
            
            // Gives a block such as a newline, dashes, "Request 1", dashes and a newline.
            string indexString = String.Format("{0}----------------------------------------{1} {2}----------------------------------------{0}"
                                    , System.Environment.NewLine, requestResponse, index.ToString());

            // The whole text is rebuilt on each call: earlier text, then the separator, then the
            // XML and two newlines.
            textbox.Text = String.Format("{1}{2}{3}{0}{0}"
                            , System.Environment.NewLine, textbox.Text, indexString, xml);
        }

        private string FormatXml(XmlDocument document)
        {
            StringBuilder sb = new StringBuilder();
            // Trim drops leading and trailing whitespace before parsing from the document's
            // OuterXml.
            XDocument xd = XDocument.Parse(document.OuterXml.Trim());

            using (TextWriter writer = new StringWriter(sb))
            using (XmlTextWriter xmlWriter = new XmlTextWriter(writer))
            {
                // Indented formatting puts each element on its own indented line.
                xmlWriter.Formatting = System.Xml.Formatting.Indented;
                xd.WriteTo(xmlWriter);
            }

            string formatted = sb.ToString();
            // Only this exact default-namespace declaration, in double quotes, is removed from the
            // output text; other namespaces and other quoting stay.
            formatted = formatted.Replace(String.Format("xmlns={0}http://services.rates.example/{0}", '"' ), "");
            return formatted;
        }
    }
}
