/*
 * Interface with a fixed COM GUID whose implementers return a System.Xml XmlNode.
 */
using System;
using System.Xml;
using System.Runtime.InteropServices;
namespace Elrevia.Vcl
{
[Guid("5EF5DAA1-2729-11D4-83DA-00C04F60B2DD")]
public interface XmlNodeRef
{
  XmlNode GetXMLDOMNode();
}
}
