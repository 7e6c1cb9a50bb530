/*
 * Builds the meta-information for the "AssociatesLink" meta-class. It defines twelve string-typed
 * properties that pair up across a client end and a supplier end: role, cardinality, visibility,
 * navigability, subsets and redefines. It also lists two supertypes. Each property key is a public
 * constant starting with "@", a private PropertyData subclass passes that key and fixed arguments
 * to the base constructor, and properties exposes one shared instance per key under the same
 * identifier. The twelve descriptors differ only in their key, except that the two subsets
 * descriptors pass true as the last argument where the rest pass false.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel
{
    /// <summary>
    /// Metadata for AssociatesLink.
    /// </summary>
    public class AssociatesLink
    {
        /// <summary>
        /// Meta-class name.
        /// </summary>
        public const string METACLASS = "AssociatesLink";


        /// <summary>
        /// supplierNavigability property name.
        /// </summary>
        public const string SUPPLIER_NAVIGABILITY = "@supplierNavigability";
        /// <summary>
        /// supplierVisibility property name.
        /// </summary>
        public const string SUPPLIER_VISIBILITY = "@supplierVisibility";
        /// <summary>
        /// clientCardinality property name.
        /// </summary>
        public const string CLIENT_CARDINALITY = "@clientCardinality";
        /// <summary>
        /// clientVisibility property name.
        /// </summary>
        public const string CLIENT_VISIBILITY = "@clientVisibility";
        /// <summary>
        /// supplierSubsets property name.
        /// </summary>
        public const string SUPPLIER_SUBSETS = "@supplierSubsets";
        /// <summary>
        /// clientRedefines property name.
        /// </summary>
        public const string CLIENT_REDEFINES = "@clientRedefines";
        /// <summary>
        /// clientNavigability property name.
        /// </summary>
        public const string CLIENT_NAVIGABILITY = "@clientNavigability";
        /// <summary>
        /// supplierRole property name.
        /// </summary>
        public const string SUPPLIER_ROLE = "@supplierRole";
        /// <summary>
        /// supplierRedefines property name.
        /// </summary>
        public const string SUPPLIER_REDEFINES = "@supplierRedefines";
        /// <summary>
        /// supplierCardinality property name.
        /// </summary>
        public const string SUPPLIER_CARDINALITY = "@supplierCardinality";
        /// <summary>
        /// clientRole property name.
        /// </summary>
        public const string CLIENT_ROLE = "@clientRole";
        /// <summary>
        /// clientSubsets property name.
        /// </summary>
        public const string CLIENT_SUBSETS = "@clientSubsets";
        /// <summary>
        /// Nested classes are private by default, so this subclass and its eleven siblings can only
        /// be created inside AssociatesLink. Inside it, SUPPLIER_NAVIGABILITY binds to the outer
        /// string constant, not to the properties field.
        /// </summary>
        class SUPPLIER_NAVIGABILITYPropertyData : PropertyData
        {
            static readonly PropertyType TYPE = PropertyType.STRING_TYPE;

            /// <summary>
            /// The fifth argument is the text "null", not a null reference. Both boolean slots
            /// before it are false, as for all twelve AssociatesLink properties.
            /// </summary>
            internal SUPPLIER_NAVIGABILITYPropertyData() : base(SUPPLIER_NAVIGABILITY, TYPE, false, false, "null", false)
            {
            }
        }

        class SUPPLIER_VISIBILITYPropertyData : PropertyData
        {
            static readonly PropertyType TYPE = PropertyType.STRING_TYPE;

            /// <summary>
            /// Same arguments as the navigability descriptor; only the key changes.
            /// </summary>
            internal SUPPLIER_VISIBILITYPropertyData() : base(SUPPLIER_VISIBILITY, TYPE, false, false, "null", false)
            {
            }
        }

        class CLIENT_CARDINALITYPropertyData : PropertyData
        {
            static readonly PropertyType TYPE = PropertyType.STRING_TYPE;

            /// <summary>
            /// Declared STRING_TYPE like every AssociatesLink property, so a cardinality value is
            /// carried as text.
            /// </summary>
            internal CLIENT_CARDINALITYPropertyData() : base(CLIENT_CARDINALITY, TYPE, false, false, "null", false)
            {
            }
        }

        class CLIENT_VISIBILITYPropertyData : PropertyData
        {
            static readonly PropertyType TYPE = PropertyType.STRING_TYPE;

            /// <summary>
            /// This is the client counterpart of SUPPLIER_VISIBILITY, with identical arguments
            /// apart from the key.
            /// </summary>
            internal CLIENT_VISIBILITYPropertyData() : base(CLIENT_VISIBILITY, TYPE, false, false, "null", false)
            {
            }
        }

        class SUPPLIER_SUBSETSPropertyData : PropertyData
        {
            static readonly PropertyType TYPE = PropertyType.STRING_TYPE;

            /// <summary>
            /// One of only two AssociatesLink descriptors passing true as the last base argument.
            /// CLIENT_SUBSETS is the other, keeping the two ends symmetric.
            /// </summary>
            internal SUPPLIER_SUBSETSPropertyData() : base(SUPPLIER_SUBSETS, TYPE, false, false, "null", true)
            {
            }
        }

        class CLIENT_REDEFINESPropertyData : PropertyData
        {
            static readonly PropertyType TYPE = PropertyType.STRING_TYPE;

            /// <summary>
            /// Ends with false, unlike the subsets pair, even though the redefines keys otherwise
            /// follow the same client/supplier pattern.
            /// </summary>
            internal CLIENT_REDEFINESPropertyData() : base(CLIENT_REDEFINES, TYPE, false, false, "null", false)
            {
            }
        }

        class CLIENT_NAVIGABILITYPropertyData : PropertyData
        {
            static readonly PropertyType TYPE = PropertyType.STRING_TYPE;

            /// <summary>
            /// This is the client end of navigability and mirrors SUPPLIER_NAVIGABILITY argument
            /// for argument.
            /// </summary>
            internal CLIENT_NAVIGABILITYPropertyData() : base(CLIENT_NAVIGABILITY, TYPE, false, false, "null", false)
            {
            }
        }

        class SUPPLIER_ROLEPropertyData : PropertyData
        {
            static readonly PropertyType TYPE = PropertyType.STRING_TYPE;

            /// <summary>
            /// The supplier role key, with the common string-typed argument pattern.
            /// </summary>
            internal SUPPLIER_ROLEPropertyData() : base(SUPPLIER_ROLE, TYPE, false, false, "null", false)
            {
            }
        }

        class SUPPLIER_REDEFINESPropertyData : PropertyData
        {
            static readonly PropertyType TYPE = PropertyType.STRING_TYPE;

            /// <summary>
            /// The supplier-side redefines descriptor. Like its client twin, it passes false last.
            /// </summary>
            internal SUPPLIER_REDEFINESPropertyData() : base(SUPPLIER_REDEFINES, TYPE, false, false, "null", false)
            {
            }
        }

        class SUPPLIER_CARDINALITYPropertyData : PropertyData
        {
            static readonly PropertyType TYPE = PropertyType.STRING_TYPE;

            /// <summary>
            /// Supplier cardinality is text-typed, the same as CLIENT_CARDINALITY.
            /// </summary>
            internal SUPPLIER_CARDINALITYPropertyData() : base(SUPPLIER_CARDINALITY, TYPE, false, false, "null", false)
            {
            }
        }

        class CLIENT_ROLEPropertyData : PropertyData
        {
            static readonly PropertyType TYPE = PropertyType.STRING_TYPE;

            /// <summary>
            /// The client role key, built with the same fixed arguments as SUPPLIER_ROLE.
            /// </summary>
            internal CLIENT_ROLEPropertyData() : base(CLIENT_ROLE, TYPE, false, false, "null", false)
            {
            }
        }

        class CLIENT_SUBSETSPropertyData : PropertyData
        {
            static readonly PropertyType TYPE = PropertyType.STRING_TYPE;

            /// <summary>
            /// The second true-flagged descriptor, matching SUPPLIER_SUBSETS.
            /// </summary>
            internal CLIENT_SUBSETSPropertyData() : base(CLIENT_SUBSETS, TYPE, false, false, "null", true)
            {
            }
        }

        /// <summary>
        /// Property data.
        /// </summary>
        public class properties
        {
            /// <summary>
            /// Constructor.
            /// </summary>
            public properties()
            {
            }
            /// <summary>
            /// Each field is created once when properties is initialized and is shared by all
            /// readers. Field names equal the outer constants, so properties.X is the descriptor
            /// and AssociatesLink.X is its key string.
            /// </summary>
            public static readonly PropertyData SUPPLIER_NAVIGABILITY = new SUPPLIER_NAVIGABILITYPropertyData();
            public static readonly PropertyData SUPPLIER_VISIBILITY = new SUPPLIER_VISIBILITYPropertyData();
            public static readonly PropertyData CLIENT_CARDINALITY = new CLIENT_CARDINALITYPropertyData();
            public static readonly PropertyData CLIENT_VISIBILITY = new CLIENT_VISIBILITYPropertyData();
            /// <summary>
            /// This descriptor carries the true last flag; see the subsets subclasses above.
            /// </summary>
            public static readonly PropertyData SUPPLIER_SUBSETS = new SUPPLIER_SUBSETSPropertyData();
            public static readonly PropertyData CLIENT_REDEFINES = new CLIENT_REDEFINESPropertyData();
            public static readonly PropertyData CLIENT_NAVIGABILITY = new CLIENT_NAVIGABILITYPropertyData();
            public static readonly PropertyData SUPPLIER_ROLE = new SUPPLIER_ROLEPropertyData();
            public static readonly PropertyData SUPPLIER_REDEFINES = new SUPPLIER_REDEFINESPropertyData();
            public static readonly PropertyData SUPPLIER_CARDINALITY = new SUPPLIER_CARDINALITYPropertyData();
            public static readonly PropertyData CLIENT_ROLE = new CLIENT_ROLEPropertyData();
            public static readonly PropertyData CLIENT_SUBSETS = new CLIENT_SUBSETSPropertyData();
        }

        /// <summary>
        /// Generalization data.
        /// </summary>
        public class generalizations
        {
            /// <summary>
            /// Constructor.
            /// </summary>
            public generalizations()
            {
            }
            /// <summary>
            /// The field types are spelled System.Type in full. The meaning is the same as the
            /// plain Type used in the Interaction metadata, since both files import System.
            /// </summary>
            public static readonly System.Type BinaryLink = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.BinaryLink);
            /// <summary>
            /// The second supertype. SD20_Message and DirectedRelationship list the same BinaryLink
            /// and UML20Element pair.
            /// </summary>
            public static readonly System.Type UML20Element = typeof(Elrevia.Together.OpenAPI3.Model.Uml20.Together.UML20Element);
        }
    }
}
