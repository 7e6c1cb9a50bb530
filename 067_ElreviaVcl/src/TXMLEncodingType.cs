/*
 * Byte-sized codes for XML text encodings: exact UCS-4, UTF-16 and UTF-8 byte orders, "Like"
 * variants, and zero for unknown.
 */
namespace Elrevia.Vcl
{
  // Types
  public enum TXMLEncodingType : byte
  {
    xetUnknown = 0,
    xetUCS_4BE = 1,
    xetUCS_4LE = 2,
    xetUCS_4Order2134 = 3,
    xetUCS_4Order3412 = 4,
    xetUTF_16BE = 5,
    xetUTF_16LE = 6,
    xetUTF_8 = 7,
    xetUCS_4Like = 8,
    xetUTF_16BELike = 9,
    xetUTF_16LELike = 10,
    xetUTF_8Like = 11,
    xetEBCDICLike = 12,
  }
}
