/*
 * Contract for objects that load from and save to XML.
 */
using System.Xml;

namespace GalroRel.IOXML
{
    public interface IXmlExportable
    {
        void ReadFromXML(XmlReader reader);
        void WriteToXML(XmlWriter writer);
    }//INT

}
