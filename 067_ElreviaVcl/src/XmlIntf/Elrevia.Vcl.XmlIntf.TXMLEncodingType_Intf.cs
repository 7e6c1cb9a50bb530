/*
 * Names the stream encodings LoadFromStream accepts, one byte each; xetUnknown is zero and is that
 * method's default argument.
 */
namespace Elrevia.Vcl.XmlIntf
{
    /// <summary>
    /// TXMLEncodingType
    /// </summary>
    public enum TXMLEncodingType : byte
    {
        xetUnknown,
        xetUCS_4BE,
        xetUCS_4LE,
        xetUCS_4Order2134,
        xetUCS_4Order3412,
        xetUTF_16BE,
        xetUTF_16LE,
        xetUTF_8,
        xetUCS_4Like,
        xetUTF_16BELike,
        xetUTF_16LELike,
        xetUTF_8Like,
        xetEBCDICLike
    }
}
