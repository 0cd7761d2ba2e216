// Stand-in for the Borland VCL for .NET XML units (XmlIntf, XmlDoc): the TXMLDocument component and its
// IXMLNode interface, over System.Xml, with the members 004 calls.
using System.ComponentModel;
using System.Xml;

namespace Borland.Vcl
{
	public interface IXMLNodeList
	{
		int GetCount();
	}

	public interface IXMLNode
	{
		/// <summary>The name without its namespace prefix.</summary>
		string GetLocalName();
		IXMLNodeList GetChildNodes();
		/// <summary>The DOM element this node stands for.</summary>
		XmlElement DOMNode { get; }
	}

	public sealed class TXMLNode : IXMLNode, IXMLNodeList
	{
		private readonly XmlElement FElement;
		public TXMLNode(XmlElement Element) { FElement = Element; }
		public XmlElement DOMNode { get { return FElement; } }
		public string GetLocalName() { return FElement.LocalName; }
		public IXMLNodeList GetChildNodes() { return this; }
		public int GetCount()
		{
			int N = 0;
			foreach (XmlNode Child in FElement.ChildNodes) if (Child is XmlElement) N++;
			return N;
		}
	}

	/// <summary>An XML document component: load it and read it through IXMLNode.</summary>
	public class TXMLDocument : Component
	{
		private XmlDocument FDocument = new XmlDocument();
		public TXMLDocument(Component AOwner) { TComponentHelper.Create(this, AOwner); }
		public void LoadFromFile(string FileName) { FDocument = new XmlDocument(); FDocument.Load(FileName); }
		public IXMLNode DocumentElement { get { return FDocument.DocumentElement == null ? null : new TXMLNode(FDocument.DocumentElement); } }
	}
}
