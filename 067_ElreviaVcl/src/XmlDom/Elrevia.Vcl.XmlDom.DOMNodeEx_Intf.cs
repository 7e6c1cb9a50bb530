using System.Runtime.InteropServices;

namespace Elrevia.Vcl.XmlDom
{
    /// <summary>
    /// Interface IDOMNodeEx
    /// </summary>
    public interface IDOMNodeEx : IDOMNode
    {
        #region Methods
        /// <summary>
        /// Method transformNode
        /// </summary>
        /// <param name="stylesheet">stylesheet</param>
        /// <param name="output">Document an empty member type - IDOMDocument</param>
        void transformNode([In] IDOMNode stylesheet,
			                  [In] IDOMDocument output);
        #endregion
    }
}
