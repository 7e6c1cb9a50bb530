using System.Runtime.InteropServices;

namespace Elrevia.Vcl.XmlDom
{
    /// <summary>
    /// Interface IDOMElement
    /// </summary>
    public interface IDOMElement : IDOMNode
    {
        #region Methods
        /// <summary>
        /// Method getAttribute
        /// </summary>
        /// <param name="name">Name element</param>
        /// <returns>Attributes element</returns>
        string getAttribute([In] string name);

		/// <summary>
		/// Method setAttribute
		/// </summary>
		/// <param name="name">Name element</param>
		/// <param name="value">Attributes element</param>
		void setAttribute([In] string name, [In] string value);

		/// <summary>
		/// Method removeAttribute
		/// </summary>
		/// <param name="name">Name element</param>
		void removeAttribute([In] string name);

		/// <summary>
		/// Method getAttributeNode
		/// </summary>
		/// <param name="name">Name element</param>
		/// <returns>TDOMAttr</returns>
		IDOMAttr getAttributeNode([In] string name);

		/// <summary>
		/// Method setAttributeNode
		/// </summary>
		/// <param name="newAttr">newAttr</param>
		/// <returns>TDOMAttr</returns>
		IDOMAttr setAttributeNode([In] IDOMAttr newAttr);

		/// <summary>
		/// Method removeAttributeNode
		/// </summary>
		/// <param name="oldAttr">oldAttr</param>
		/// <returns>TDOMAttr</returns>
		IDOMAttr removeAttributeNode([In] IDOMAttr oldAttr);

		/// <summary>
		/// Method getElementsByTagName
		/// </summary>
		/// <param name="name">Name element</param>
		/// <returns>TDOMNodeList</returns>
		IDOMNodeList getElementsByTagName([In] string name);

		/// <summary>
		/// Method getAttributeNS
		/// </summary>
		/// <param name="namespaceURI">namespaceURI</param>
		/// <param name="localName">localName</param>
		/// <returns>attribute</returns>
		string getAttributeNS([In] string namespaceURI, [In] string localName);

		/// <summary>
		/// Method setAttributeNS
		/// </summary>
		/// <param name="namespaceURI">namespaceURI</param>
		/// <param name="qulifiedName">qulifiedName</param>
		/// <param name="value">Attributes element</param>
		void setAttributeNS([In] string namespaceURI, [In] string qulifiedName, [In] string value);

		/// <summary>
		/// Method removeAttributeNS
		/// </summary>
		/// <param name="namespaceURI">namespaceURI</param>
		/// <param name="localName">localName</param>
		void removeAttributeNS([In] string namespaceURI, [In] string localName);

		/// <summary>
		/// Method getAttributeNodeNS
		/// </summary>
		/// <param name="namespaceURI">namespaceURI</param>
		/// <param name="localName">localName</param>
		/// <returns>TDOMAttr</returns>
		IDOMAttr getAttributeNodeNS([In] string namespaceURI, [In] string localName);

		/// <summary>
		/// Method setAttributeNodeNS
		/// </summary>
		/// <param name="newAttr">newAttr</param>
		/// <returns>TDOMAttr</returns>
		IDOMAttr setAttributeNodeNS([In] IDOMAttr newAttr);

		/// <summary>
		/// Method getElementsByTagNameNS
		/// </summary>
		/// <param name="namespaceURI">namespaceURI</param>
		/// <param name="localName">localName</param>
		/// <returns>TDOMNodeList</returns>
		IDOMNodeList getElementsByTagNameNS([In] string namespaceURI, [In] string localName);

		/// <summary>
		/// Method hasAttribute
		/// </summary>
		/// <param name="name">name element</param>
		/// <returns>true-attributes found</returns>
        Elrevia.Delphi.WordBool hasAttribute([In] string name);

		/// <summary>
		/// Method hasAttributeNS
		/// </summary>
		/// <param name="namespaceURI">namespaceURI</param>
		/// <param name="localName">localName</param>
		/// <returns>true-attributes found</returns>
        Elrevia.Delphi.WordBool hasAttributeNS([In] string namespaceURI, [In] string localName);
        #endregion
    }
}
