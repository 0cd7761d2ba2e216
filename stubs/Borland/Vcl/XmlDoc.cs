// Stand-in for the Borland VCL for .NET XML units (XmlIntf, XmlDoc): the TXMLDocument component and its
// IXMLNode interface, over System.Xml.
using System.ComponentModel;
using System.Xml;

namespace Borland.Vcl
{
	public interface IXMLNodeList
	{
		int GetCount();
		IXMLNode Get(int Index);
		/// <summary>The first child element named Name, or null.</summary>
		IXMLNode FindNode(string Name);
	}

	public interface IXMLNode
	{
		string NodeName { get; }
		/// <summary>The name without its namespace prefix.</summary>
		string GetLocalName();
		/// <summary>The text of an element without child elements.</summary>
		string Text { get; set; }
		IXMLNodeList GetChildNodes();
		IXMLNode AddChild(string TagName);
		/// <summary>The DOM element this node stands for.</summary>
		XmlElement DOMNode { get; }
	}

	internal sealed class TXMLNode : IXMLNode, IXMLNodeList
	{
		private readonly XmlElement FElement;
		public TXMLNode(XmlElement Element) { FElement = Element; }
		public XmlElement DOMNode { get { return FElement; } }
		public string NodeName { get { return FElement.Name; } }
		public string GetLocalName() { return FElement.LocalName; }
		public string Text { get { return FElement.InnerText; } set { FElement.InnerText = value ?? ""; } }
		public IXMLNodeList GetChildNodes() { return this; }
		public IXMLNode AddChild(string TagName)
		{
			return new TXMLNode((XmlElement)FElement.AppendChild(FElement.OwnerDocument.CreateElement(TagName)));
		}
		public int GetCount()
		{
			int N = 0;
			foreach (XmlNode Child in FElement.ChildNodes) if (Child is XmlElement) N++;
			return N;
		}
		public IXMLNode Get(int Index)
		{
			foreach (XmlNode Child in FElement.ChildNodes)
				if (Child is XmlElement E && Index-- == 0) return new TXMLNode(E);
			return null;
		}
		public IXMLNode FindNode(string Name)
		{
			foreach (XmlNode Child in FElement.ChildNodes)
				if (Child is XmlElement E && E.Name == Name) return new TXMLNode(E);
			return null;
		}
	}

	/// <summary>An XML document component: load, read and build it through IXMLNode.</summary>
	public class TXMLDocument : Component
	{
		private XmlDocument FDocument = new XmlDocument();
		public TXMLDocument(Component AOwner) { TComponentHelper.Create(this, AOwner); }
		public void LoadFromFile(string FileName) { FDocument = new XmlDocument(); FDocument.Load(FileName); }
		public void SaveToFile(string FileName) { FDocument.Save(FileName); }
		public bool Active { get { return FDocument.DocumentElement != null; } set { if (!value) FDocument = new XmlDocument(); } }
		public IXMLNode DocumentElement { get { return FDocument.DocumentElement == null ? null : new TXMLNode(FDocument.DocumentElement); } }
		/// <summary>Makes the document element of a new document.</summary>
		public IXMLNode AddChild(string TagName) { return new TXMLNode((XmlElement)FDocument.AppendChild(FDocument.CreateElement(TagName))); }
	}
}
