using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl.SysUtils;

namespace Elrevia.Vcl.XmlSchema
{
    /// <summary>
    /// Interface IXMLComplexTypeDef
    /// </summary>
    public interface IXMLComplexTypeDef : IXMLTypeDef
    {
        #region Properties
        /// <summary>
        /// Property AbstractType
        /// </summary>
        [Browsable(false)]
        bool AbstractType
        {
            // This is the only plain bool property on the complex type definition. It is settable.
            get;
            [param: In]
            set;
        }

        /// <summary>
        /// Property AttributeDefList
        /// </summary>
        [Browsable(false)]
        IXMLAttributeDefList AttributeDefList
        {
            get;
        }

        /// <summary>
        /// Property AttributeDefs
        /// </summary>
        [Browsable(false)]
        IXMLAttributeDefs AttributeDefs
        {
            get;
        }

        /// <summary>
        /// Property AttributeGroups
        /// </summary>
        [Browsable(false)]
        IXMLAttributeGroups AttributeGroups
        {
            get;
        }

        /// <summary>
        /// Property BaseTypeIndicator
        /// </summary>
        [Browsable(false)]
        IXMLBaseTypeIndicator BaseTypeIndicator
        {
            get;
        }

        /// <summary>
        /// Property CompositorNode
        /// </summary>
        [Browsable(false)]
        IXMLElementCompositor CompositorNode
        {
            get;
        }

        /// <summary>
        /// Property ElementCompositors
        /// </summary>
        [Browsable(false)]
        IXMLElementCompositors ElementCompositors
        {
            get;
        }

        /// <summary>
        /// Property ContentModel
        /// </summary>
        [Browsable(false)]
        TContentModel ContentModel
        {
            // ContentModel is settable, while the collections that depend on it are read-only
            // getters.
            get;
            [param: In]
            set;
        }

        /// <summary>
        /// Property DerivationMethod
        /// </summary>
        [Browsable(false)]
        TDerivationMethod DerivationMethod
        {
            get;
            [param: In]
            set;
        }

        /// <summary>
        /// Property ElementDefList
        /// </summary>
        [Browsable(false)]
        IXMLElementDefList ElementDefList
        {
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
        /// Property GroupRef
        /// </summary>
        [Browsable(false)]
        IXMLElementGroup GroupRef
        {
            get;
        }
        #endregion
    }
}
