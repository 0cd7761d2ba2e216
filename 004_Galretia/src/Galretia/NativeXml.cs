// 004's missing NativeXml DOM (TNativeXml, TXmlNode) over System.Xml.
using System.Xml;

namespace GalreTia
{
	public enum TXmlFormatType { xfCompact, xfReadable }

	/// <summary>An XML element of a TNativeXml document.</summary>
	public class TXmlNode
	{
		public readonly XmlElement Element;
		public TXmlNode(XmlElement Element) { this.Element = Element; }
		public string Name { get { return Element.Name; } }
		/// <summary>The number of child elements.</summary>
		public int NodeCount
		{
			get
			{
				int n = 0;
				foreach (XmlNode c in Element.ChildNodes) if (c is XmlElement) n++;
				return n;
			}
		}
	}

	/// <summary>An XML document with a root element of the given name.</summary>
	public class TNativeXml
	{
		private readonly XmlDocument FDocument = new XmlDocument();
		public TXmlFormatType XmlFormat = TXmlFormatType.xfCompact;
		public readonly TXmlNode Root;

		public TNativeXml(string RootName)
		{
			FDocument.AppendChild(FDocument.CreateXmlDeclaration("1.0", "UTF-8", null));
			Root = new TXmlNode((XmlElement)FDocument.AppendChild(FDocument.CreateElement(RootName)));
		}

		public void SaveToFile(string FileName)
		{
			XmlWriterSettings settings = new XmlWriterSettings { Indent = XmlFormat == TXmlFormatType.xfReadable };
			using (XmlWriter w = XmlWriter.Create(FileName, settings))
				FDocument.Save(w);
		}

		public void Free() { }
	}
}
