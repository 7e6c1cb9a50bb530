using System.Runtime.InteropServices;

namespace Elrevia.Vcl.XmlDom
{
    /// <summary>
    /// Interface IDOMNode
    /// </summary>
    public interface IDOMNode
    {
        #region Methods
        /// <summary>
        /// Method insertBefore
        /// </summary>
        /// <param name="newChild">TDOMNode</param>
        /// <param name="refChild">TDOMNode</param>
        /// <returns>TDOMNode</returns>
        IDOMNode insertBefore([In] IDOMNode newChild, [In] IDOMNode refChild);
        
		/// <summary>
		/// Method replaceChild
		/// </summary>
		/// <param name="newChild">TDOMNode</param>
		/// <param name="oldChild">TDOMNode</param>
		/// <returns>TDOMNode</returns>
		IDOMNode replaceChild([In] IDOMNode newChild, [In] IDOMNode oldChild);

		/// <summary>
		/// Method removeChild
		/// </summary>
		/// <param name="childNode">TDOMNode</param>
		/// <returns>TDOMNode</returns>
		IDOMNode removeChild([In] IDOMNode childNode);
        
		/// <summary>
		/// Method appendChild
		/// </summary>
		/// <param name="newChild">TDOMNode</param>
		/// <returns>TDOMNode</returns>
		IDOMNode appendChild([In] IDOMNode newChild);
        
		/// <summary>
		/// Method hasChildNodes
		/// </summary>
		/// <returns>true-childNodes found</returns>
		Elrevia.Delphi.WordBool hasChildNodes();

		/// <summary>
		/// Method cloneNode
		/// </summary>
		/// <param name="deep">true-clone all childNodes</param>
		/// <returns>copy of current node</returns>
		IDOMNode cloneNode(Elrevia.Delphi.WordBool deep);

		/// <summary>
		/// Method normalize
		/// </summary>
		void normalize();
        
		/// <summary>
		/// Method supports
		/// </summary>
		/// <param name="feature">feature</param>
		/// <param name="version">version</param>
		/// <returns>true-features found</returns>
		Elrevia.Delphi.WordBool supports([In] string feature, [In] string version);
        #endregion
    }
}
