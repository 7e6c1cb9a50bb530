/*
 * Describes an annotated compositor in a schema: it holds nested compositors, element definitions
 * and element groups, reports its kind through CompositorType, and keeps MinOccurs and MaxOccurs
 * as object values. The collections and the kind are read-only here; only the two occurrence
 * bounds can be set.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Variants;

namespace Elrevia.Vcl.XmlSchema
{
    /// <summary>
    /// Interface IXMLElementCompositor
    /// </summary>
    public interface IXMLElementCompositor : IXMLAnnotatedItem
    {
        #region Properties
        /// <summary>
        /// Property Compositors
        /// </summary>
        [Browsable(false)]
        IXMLElementCompositors Compositors
        {
            // Nested compositors share this interface, so compositors can form a tree.
            get;
        }

        /// <summary>
        /// Property CompositorType
        /// </summary>
        [Browsable(false)]
        TCompositorType CompositorType
        {
            // No setter, so the kind cannot be changed through this interface.
            get;
        }

        /// <summary>
        /// Property ElementDefs
        /// </summary>
        [Browsable(false)]
        IXMLElementDefs ElementDefs
        {
            get;
        }

        /// <summary>
        /// Property ElementGroups
        /// </summary>
        [Browsable(false)]
        IXMLElementGroups ElementGroups
        {
            get;
        }

        /// <summary>
        /// Property MaxOccurs
        /// </summary>
        [Browsable(false)]
		object MaxOccurs
        {
            // MaxOccurs and MinOccurs are object, not int, so a non-numeric value can be stored;
            // callers must check the type before doing arithmetic.
            [return: Variant]
            get;
			[param: In]
			[param: Variant]
			set;
        }

        /// <summary>
        /// Property MinOccurs
        /// </summary>
        [Browsable(false)]
		object MinOccurs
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
