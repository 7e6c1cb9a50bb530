/*
 * A schema node with one read-write Mixed value typed as object; IXMLComplexTypeDef reaches it
 * through BaseTypeIndicator.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Variants;

namespace Elrevia.Vcl.XmlSchema
{
    /// <summary>
    /// Interface IXMLBaseTypeIndicator
    /// </summary>
    public interface IXMLBaseTypeIndicator : IXMLSchemaNode
    {
        #region Properties
        /// <summary>
        /// Property Mixed
        /// </summary>
        [Browsable(false)]
		object Mixed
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
