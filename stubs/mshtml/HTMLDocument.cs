// Stand-in for the mshtml interop types the server uses (HTMLDocument, IHTMLDocument2, IHTMLElement,
// IHTMLElementCollection), only the called members. The HTML is parsed by HtmlAgilityPack. As with the
// embedded interop types, attribute values come back as dynamic.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using HtmlAgilityPack;

namespace mshtml
{
    public interface IHTMLElement
    {
        dynamic getAttribute(string strAttributeName, int lFlags = 0);
        void setAttribute(string strAttributeName, object AttributeValue, int lFlags = 1);
        string innerHTML { get; set; }
        string outerHTML { get; }
    }

    public interface IHTMLElementCollection : IEnumerable
    {
        int length { get; }
    }

    public interface IHTMLDocument2
    {
        void write(params object[] psarray);
        IHTMLElementCollection all { get; }
        IHTMLElementCollection images { get; }
    }

    public class HTMLDocument : IHTMLDocument2
    {
        private readonly StringBuilder _written = new StringBuilder();
        private HtmlDocument _doc = new HtmlDocument();

        public void write(params object[] psarray)
        {
            foreach (var part in psarray ?? new object[0])
            {
                _written.Append(part);
            }

            string text = _written.ToString();
            var doc = new HtmlDocument();
            doc.LoadHtml(text);
            // A browser document always has an HTML element around what was written.
            if (doc.DocumentNode.Descendants("html").FirstOrDefault() == null)
            {
                // Only an html element is added. Unlike the mshtml document, no head or body
                // element is made, so all lists just html and the written elements.
                doc = new HtmlDocument();
                doc.LoadHtml("<html>" + text + "</html>");
            }
            _doc = doc;
        }

        public IHTMLElementCollection all => new ElementCollection(_doc.DocumentNode.Descendants().Where(n => n.NodeType == HtmlNodeType.Element));

        public IHTMLElementCollection images => getElementsByTagName("img");

        public IHTMLElementCollection getElementsByTagName(string v) => new ElementCollection(_doc.DocumentNode.Descendants(v.ToLowerInvariant()));
    }

    internal class ElementCollection : IHTMLElementCollection
    {
        private readonly List<IHTMLElement> _items;

        public ElementCollection(IEnumerable<HtmlNode> nodes) { _items = nodes.Select(n => (IHTMLElement)new Element(n)).ToList(); }

        public int length => _items.Count;

        public IEnumerator GetEnumerator() => _items.GetEnumerator();
    }

    internal class Element : IHTMLElement
    {
        private readonly HtmlNode _node;

        public Element(HtmlNode node) { _node = node; }

        public dynamic getAttribute(string strAttributeName, int lFlags = 0) => _node.GetAttributeValue(strAttributeName, null);

        public void setAttribute(string strAttributeName, object AttributeValue, int lFlags = 1) => _node.SetAttributeValue(strAttributeName, AttributeValue?.ToString());

        public string innerHTML { get => _node.InnerHtml; set => _node.InnerHtml = value; }

        public string outerHTML => _node.OuterHtml;
    }
}
