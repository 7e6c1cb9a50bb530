using System.Runtime.InteropServices;

namespace Elrevia.Vcl.XmlDom
{
    /// <summary>
    /// Interface IDOMNamedNodeMap
    /// </summary>
    public interface IDOMNamedNodeMap
    {
        #region Methods
        /// <summary>
        /// Method getNamedItem
        /// </summary>
        /// <param name="name">name</param>
        /// <returns>TDOMNode</returns>
        IDOMNode getNamedItem([In] string name);
        
		/// <summary>
		/// Method setNamedItem
		/// </summary>
		/// <param name="arg">TDOMNode</param>
		/// <returns>TDOMNode</returns>
		IDOMNode setNamedItem([In] IDOMNode arg);

		/// <summary>
		/// Method removeNamedItem
		/// </summary>
		/// <param name="name">name</param>
		/// <returns>TDOMNode</returns>
		IDOMNode removeNamedItem([In] string name);
        
		/// <summary>
		/// Method getNamedItemNS
		/// </summary>
		/// <param name="namespaceURI">the namespace URI of the node to retrieve</param>
		/// <param name="localName">the local name of the node to retrieve</param>
		/// <returns>TDOMNode</returns>
		IDOMNode getNamedItemNS([In] string namespaceURI, [In] string localName);
        
		/// <summary>
		/// Method setNamedItemNS
		/// </summary>
		/// <param name="arg">TDOMNode</param>
		/// <returns>TDOMNode</returns>
		IDOMNode setNamedItemNS([In] IDOMNode arg);
        
		/// <summary>
		/// Method removeNamedItemNS
		/// </summary>
		/// <param name="namespaceURI">namespaceURI</param>
		/// <param name="localName">localName</param>
		/// <returns>TDOMNode</returns>
		IDOMNode removeNamedItemNS([In] string namespaceURI, [In] string localName);
        #endregion
    }
}
