/*
 * Describes an attribute definition in a schema: Ref points at another IXMLAttributeDef, and Use,
 * Default and Fixed are read-write values typed as object.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Variants;

namespace Elrevia.Vcl.XmlSchema
{
    /// <summary>
    /// Interface IXMLAttributeDef
    /// </summary>
    public interface IXMLAttributeDef : IXMLTypedSchemaItem
    {
        #region Properties
        /// <summary>
        /// Property Ref
        /// </summary>
        [Browsable(false)]
        IXMLAttributeDef Ref
        {
            // Ref has the same interface type as its owner, so one definition can point at
            // another.
            get; 
			[param: In]
			set;
        }

        /// <summary>
        /// Property Use
        /// </summary>
        [Browsable(false)]
		object Use
        {
            // Use returns object, so any kind of value can come back; callers must check its type
            // before use.
            [return: Variant]
            get;
			[param: In]
			[param: Variant]
			set;
        }

        /// <summary>
        /// Property Default
        /// </summary>
        [Browsable(false)]
		object Default
        {
            // Default and Fixed follow the same object-typed pattern as Use.
            [return: Variant]
            get;
			[param: In]
			[param: Variant]
			set;
        }

        /// <summary>
        /// Property Fixed
        /// </summary>
        [Browsable(false)]
		object Fixed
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
