/*
 * Pairs reading an object from an XmlElement with writing it into a given XmlDocument.
 */
using System.Xml;

namespace Zallanex.OFS.OFSC.Core
{
    public interface IXmlConvertible
    {
        object FromXmlElement(XmlElement element);
        XmlElement ToXmlElement(XmlDocument doc);
    }
}
