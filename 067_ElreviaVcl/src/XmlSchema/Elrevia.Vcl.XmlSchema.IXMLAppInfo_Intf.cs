/*
 * Extends a schema node with one read-write Source value typed as object, so any kind of value
 * fits; both accessors carry the Variant attribute.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Variants;

namespace Elrevia.Vcl.XmlSchema
{
    /// <summary>
    /// Interface IXMLAppInfo
    /// </summary>
    public interface IXMLAppInfo : IXMLSchemaNode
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
