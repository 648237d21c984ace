// Stand-in for Crestron's SimplSharp XML reader and XElement, handed on to System.Xml and System.Xml.Linq.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Crestron.SimplSharp.CrestronXml
{
    public enum ConformanceLevel
    {
        Auto,
        Fragment,
        Document,
    }

    public class XmlReaderSettings
    {
        public ConformanceLevel ConformanceLevel { get; set; }

        public bool IgnoreWhitespace { get; set; }
    }

    public class XmlReader
    {
        internal readonly System.Xml.XmlReader Reader;

        public XmlReader(string xml, XmlReaderSettings settings)
        {
            var readerSettings = new System.Xml.XmlReaderSettings();
            readerSettings.ConformanceLevel = (System.Xml.ConformanceLevel)settings.ConformanceLevel;
            readerSettings.IgnoreWhitespace = settings.IgnoreWhitespace;
            Reader = System.Xml.XmlReader.Create(new StringReader(xml), readerSettings);
        }
    }
}

namespace Crestron.SimplSharp.CrestronXmlLinq
{
    public class XElement
    {
        private readonly System.Xml.Linq.XElement _element;

        private XElement(System.Xml.Linq.XElement element)
        {
            _element = element;
        }

        public static XElement Load(CrestronXml.XmlReader reader)
        {
            return new XElement(System.Xml.Linq.XElement.Load(reader.Reader));
        }

        public string Name
        {
            get { return _element.Name.LocalName; }
        }

        public string Value
        {
            get { return _element.Value; }
        }

        public XElement Element(string name)
        {
            var element = _element.Element(name);
            return element == null ? null : new XElement(element);
        }

        public IEnumerable<XElement> Elements()
        {
            return _element.Elements().Select(e => new XElement(e));
        }

        public IEnumerable<XElement> Elements(string name)
        {
            return _element.Elements(name).Select(e => new XElement(e));
        }

        public System.Xml.Linq.XAttribute Attribute(string name)
        {
            return _element.Attribute(name);
        }

        public override string ToString()
        {
            return _element.ToString();
        }
    }
}
