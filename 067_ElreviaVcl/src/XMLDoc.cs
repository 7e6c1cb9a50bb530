/*
 * Byte-backed enums naming the XML prolog items and the document source kinds.
 */
namespace Elrevia.Vcl
{
  public enum TXMLPrologItem : byte { xpVersion, xpEncoding, xpStandalone }

  public enum TXMLDocumentSource : byte { xdsNone, xdsXMLProperty, xdsXMLData, xdsFile, xdsStream }
}
