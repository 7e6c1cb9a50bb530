/*
 * A schema documentation node with one read-write Source value typed as object;
 * IXMLDocumentationCollection hands out new ones through Add and Insert.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Variants;

namespace Elrevia.Vcl.XmlSchema
{
    /// <summary>
    /// Interface IXMLDocumentation
    /// </summary>
    public interface IXMLDocumentation : IXMLSchemaNode
    {
        #region Properties
        /// <summary>
        /// Property Source
        /// </summary>
        [Browsable(false)]
		object Source
        {
            [return: Variant]
            get;
			[param: In]
			[param: Variant]
			set;
        }
        #endregion
    }
}
