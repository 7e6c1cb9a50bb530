/*
 * Lists node kinds reported by IXMLNode.NodeType in one byte; ntReserved holds zero, so ntElement
 * is 1 and ntNotation 12.
 */
namespace Elrevia.Vcl.XmlIntf
{
    /// <summary>
    /// TNodeType
    /// </summary>
    public enum TNodeType : byte
    {
        ntReserved,
        ntElement,
        ntAttribute,
        ntText,
        ntCData,
        ntEntityRef,
        ntEntity,
        ntProcessingInstr,
        ntComment,
        ntDocument,
        ntDocType,
        ntDocFragment,
        ntNotation
    }
}
