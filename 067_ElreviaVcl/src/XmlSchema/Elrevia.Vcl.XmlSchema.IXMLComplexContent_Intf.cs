using System.Runtime.InteropServices;
using Elrevia.Vcl.SysUtils;

namespace Elrevia.Vcl.XmlSchema
{
    /// <summary>
    /// Interface IXMLComplexContent
    /// </summary>
    public interface IXMLComplexContent : IXMLSchemaNode
    {
        #region Methods
        /// <summary>
        /// Method GetAttributeDefs
        /// </summary>
        /// <returns>IXMLAttributeDefs</returns>
        IXMLAttributeDefs GetAttributeDefs();
        
		/// <summary>
		/// Method GetAttributeGroups
		/// </summary>
		/// <returns>IXMLAttributeGroups</returns>
		IXMLAttributeGroups GetAttributeGroups();

		/// <summary>
		/// Method GetCompositorNode
		/// </summary>
		/// <returns>IXMLElementCompositor</returns>
		IXMLElementCompositor GetCompositorNode();

		/// <summary>
		/// Method GetCompositors
		/// </summary>
		/// <returns>IXMLElementCompositors</returns>
		IXMLElementCompositors GetCompositors();

		/// <summary>
		/// Method GetContentModel
		/// </summary>
		/// <returns>TContentModel</returns>
		TContentModel GetContentModel();

		/// <summary>
		/// Method GetElementDefs
		/// </summary>
		/// <returns>IXMLElementDefs</returns>
		IXMLElementDefs GetElementDefs();

		/// <summary>
		/// Method GetElementGroups
		/// </summary>
		/// <returns>IXMLElementGroups</returns>
		IXMLElementGroups GetElementGroups();

		/// <summary>
		/// Method GetGroupRef
		/// </summary>
		/// <returns>IXMLElementGroup</returns>
		IXMLElementGroup GetGroupRef();

		/// <summary>
		/// Method SetContentModel
		/// </summary>
		/// <param name="Value">Value</param>
		void SetContentModel([In] TContentModel Value);
        #endregion
    }
}
