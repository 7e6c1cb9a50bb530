using System.Runtime.InteropServices;

namespace Elrevia.Vcl.XmlDom
{
    /// <summary>
    /// Interface IDOMImplementation
    /// </summary>
    public interface IDOMImplementation
    {
        #region Methods
        /// <summary>
        /// Method hasFeature
        /// </summary>
        /// <param name="feature">Name feature</param>
        /// <param name="version">version</param>
        /// <returns>true-is</returns>
        Elrevia.Delphi.WordBool hasFeature([In] string feature, [In] string version);

		/// <summary>
		/// Method createDocumentType
		/// </summary>
		/// <param name="qualifiedName">qualifiedName</param>
		/// <param name="publicId">publicId</param>
		/// <param name="systemId">systemId</param>
		/// <returns>IDOMDocumentType</returns>
		IDOMDocumentType createDocumentType([In] string qualifiedName, [In] string publicId, [In] string systemId);

		/// <summary>
		/// Method createDocument
		/// </summary>
		/// <param name="namespaceURI">namespaceURI</param>
		/// <param name="qualifiedName">qualifiedName</param>
		/// <param name="doctype">Document an empty member type - IDOMDocumentType</param>
		/// <returns>IDOMDocument</returns>
		IDOMDocument createDocument([In] string namespaceURI,[In] string qualifiedName, IDOMDocumentType doctype);
        #endregion
    }
}
