/*
 * Declares the facets shared by type definitions: length and digit limits, inclusive and exclusive
 * bounds, pattern, whitespace, and the bounded, cardinality, ordered and numeric properties, plus
 * a collection of enumeration values. Each facet is typed as object and can be both read and
 * written. Two query methods report whether the type is anonymous or complex.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Vcl.XmlIntf;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl;

namespace Elrevia.Vcl.XmlSchema {
    public interface IXMLTypeDef : IXMLSchemaItem {
        [BrowsableAttribute(false)]
        object Bounded { [return: Variant()] get;[param: In, Variant()]set;}
        [BrowsableAttribute(false)]
        object Cardinality { [return: Variant()] get;[param: In, Variant()]set;}
        /// <summary>
        /// Enumerations is get-only, so values change through the returned collection rather than
        /// by replacing it.
        /// </summary>
        [BrowsableAttribute(false)]
        IXMLEnumerationCollection Enumerations { get;}
        [BrowsableAttribute(false)]
        object FractionalDigits { [return: Variant()] get;[param: In, Variant()]set;}
        [BrowsableAttribute(false)]
        object Length { [return: Variant()] get;[param: In, Variant()]set;}
        /// <summary>
        /// Exclusive and inclusive maxima are separate properties, as are the minima, so each bound
        /// kind is stored on its own.
        /// </summary>
        [BrowsableAttribute(false)]
        object MaxExclusive { [return: Variant()] get;[param: In, Variant()]set;}
        [BrowsableAttribute(false)]
        object MaxInclusive { [return: Variant()] get;[param: In, Variant()]set;}
        [BrowsableAttribute(false)]
        object MaxLength { [return: Variant()] get;[param: In, Variant()]set;}
        [BrowsableAttribute(false)]
        object MinExclusive { [return: Variant()] get;[param: In, Variant()]set;}
        [BrowsableAttribute(false)]
        object MinInclusive { [return: Variant()] get;[param: In, Variant()]set;}
        [BrowsableAttribute(false)]
        object MinLength { [return: Variant()] get;[param: In, Variant()]set;}
        [BrowsableAttribute(false)]
        object Numeric { [return: Variant()] get;[param: In, Variant()]set;}
        [BrowsableAttribute(false)]
        object Ordered { [return: Variant()] get;[param: In, Variant()]set;}
        [BrowsableAttribute(false)]
        object Pattern { [return: Variant()] get;[param: In, Variant()]set;}
        [BrowsableAttribute(false)]
        object TotalDigits { [return: Variant()] get;[param: In, Variant()]set;}
        [BrowsableAttribute(false)]
        object Whitespace { [return: Variant()] get;[param: In, Variant()]set;}
        bool IsAnonymous();
        bool IsComplex();
    }
} // Namespace
