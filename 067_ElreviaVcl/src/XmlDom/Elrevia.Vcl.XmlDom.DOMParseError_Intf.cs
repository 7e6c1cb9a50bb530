/*
 * Declares a read-only view of a parse error: every member is a getter, so callers can inspect its
 * position, code, source URL, reason and text but not change them.
 */
using System.ComponentModel;
namespace Elrevia.Vcl.XmlDom
{
    /// <summary>
    /// Interface IDOMParseError
    /// </summary>
    public interface IDOMParseError 
    {
       /// <summary>
        /// linePos
        /// </summary>
        [Browsable(false)]
        int linePos
        {
            get;
        }

	    /// <summary>
        /// filePos
        /// </summary>
        [Browsable(false)]
        int filePos
        {
            get;
        }

        int errorCode { get; }

        string url { get; }

        string reason { get; }

        string srcText { get; }

        int line { get; }
    }
}
