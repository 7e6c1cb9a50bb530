/*
 * Describes a schema attribute group holding its own attribute definitions and nested groups; Ref
 * can point at another group and is its only settable member.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl.SysUtils;

namespace Elrevia.Vcl.XmlSchema
{
    /// <summary>
    /// Interface IXMLAttributeGroup
    /// </summary>
    public interface IXMLAttributeGroup : IXMLSchemaRefItem
    {
        #region Properties
        /// <summary>
        /// Property AttributeDefs
        /// </summary>
        [Browsable(false)]
        IXMLAttributeDefs AttributeDefs
        {
            // Read-only: edits go through the returned collection's Add, Insert and Find.
            get;
        }

        /// <summary>
        /// Property AttributeGroups
        /// </summary>
        [Browsable(false)]
        IXMLAttributeGroups AttributeGroups
        {
            // Groups can nest, since this collection holds further IXMLAttributeGroup items.
            get;
        }

        /// <summary>
        /// Property Ref
        /// </summary>
        [Browsable(false)]
        IXMLAttributeGroup Ref
        {
            // Same-type reference lets one group stand for another.
            get; [param: In]
                 set;
        }
        #endregion
    }
}
