/*
 * Records, as static data only, the metaclass name "Activation", seven binary association
 * descriptors and one supertype for a sequence-diagram element. The nested associations class
 * builds one descriptor object per association the first time its static fields are read. Each
 * descriptor comes from a private subclass that passes a lowercase role name and a block element
 * type from this namespace to the ProviderBinaryAssociationData base constructor. Supertypes are
 * held as Type values in the generalizations class, so Activation itself derives only from object.
 * No instance state exists anywhere here; callers read the constant and the static fields
 * directly.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Model.Uml14.Sequence
{
    public class Activation
    {
        /// <summary>
        /// Being const, this value is copied into each caller at compile time, so callers in other
        /// assemblies keep the old text until they are rebuilt after a change here.
        /// </summary>
        public const string METACLASS = "Activation";
        #region Metaclass properties
        #region Aggregations
        /// <summary>
        /// Declared with no members, so Activation records no aggregations.
        /// </summary>
        public class aggregations
        {
        }
        #endregion
        #region Associations
        /// <summary>
        /// Each public field holds one shared descriptor made by this class's static initializer;
        /// readonly only stops the field from being reassigned, not the object from being changed
        /// through whatever the base type allows.
        /// </summary>
        public class associations
        {
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData CATCH_BLOCKS = new CATCH_BLOCKSAssociationData();
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData CONDITIONAL_BLOCKS = new CONDITIONAL_BLOCKSAssociationData();
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData FINALLY_BLOCKS = new FINALLY_BLOCKSAssociationData();
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData ITERATION_BLOCKS = new ITERATION_BLOCKSAssociationData();
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData TRY_BLOCKS = new TRY_BLOCKSAssociationData();
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData STATEMENT_BLOCKS = new STATEMENT_BLOCKSAssociationData();
            public static readonly Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData SWITCH_BLOCKS = new SWITCH_BLOCKSAssociationData();
            /// <summary>
            /// Each private subclass exists only to fix the constructor arguments; because it is
            /// private to associations, no other code can create a second instance, so each public
            /// field holds the only one.
            /// </summary>
            private class CATCH_BLOCKSAssociationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData

            {
                /// <summary>
                /// The same role string is passed as both the second and the third base argument,
                /// so the two always agree for every descriptor here.
                /// </summary>
                private static readonly string name = "catch_blocks";
                /// <summary>
                /// typeof binds to Catch_Block at compile time, so renaming or moving that class
                /// fails the build here instead of failing at run time.
                /// </summary>
                private static readonly System.Type elementType = typeof(Catch_Block);
                /// <summary>
                /// All seven descriptors pass false and a null last argument; the cast gives that
                /// null the static type ProviderBinaryAssociationData, which decides overload
                /// binding, whereas Message_Link and Return_Link pass an uncast null.
                /// </summary>
                internal CATCH_BLOCKSAssociationData() : base(elementType, name, name, false, (Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData)null)

                {
                }
            }

            /// <summary>
            /// Same shape as CATCH_BLOCKS; only the role string, conditional_blocks, and the
            /// element type, Conditional_Block, differ.
            /// </summary>
            private class CONDITIONAL_BLOCKSAssociationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData

            {
                private static readonly string name = "conditional_blocks";
                private static readonly System.Type elementType = typeof(Conditional_Block);
                internal CONDITIONAL_BLOCKSAssociationData() : base(elementType, name, name, false, (Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData)null)

                {
                }
            }

            private class FINALLY_BLOCKSAssociationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData

            {
                private static readonly string name = "finally_blocks";
                private static readonly System.Type elementType = typeof(Finally_Block);
                internal FINALLY_BLOCKSAssociationData() : base(elementType, name, name, false, (Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData)null)

                {
                }
            }

            private class ITERATION_BLOCKSAssociationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData

            {
                private static readonly string name = "iteration_blocks";
                private static readonly System.Type elementType = typeof(Iteration_Block);
                internal ITERATION_BLOCKSAssociationData() : base(elementType, name, name, false, (Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData)null)

                {
                }
            }

            private class TRY_BLOCKSAssociationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData

            {
                private static readonly string name = "try_blocks";
                private static readonly System.Type elementType = typeof(Try_Block);
                internal TRY_BLOCKSAssociationData() : base(elementType, name, name, false, (Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData)null)

                {
                }
            }

            /// <summary>
            /// statement_blocks pairs with Statement_Block; like its siblings, the target class
            /// lists TogetherNode as its only supertype.
            /// </summary>
            private class STATEMENT_BLOCKSAssociationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData

            {
                private static readonly string name = "statement_blocks";
                private static readonly System.Type elementType = typeof(Statement_Block);
                internal STATEMENT_BLOCKSAssociationData() : base(elementType, name, name, false, (Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData)null)

                {
                }
            }

            private class SWITCH_BLOCKSAssociationData : Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData

            {
                private static readonly string name = "switch_blocks";
                private static readonly System.Type elementType = typeof(Switch_Block);
                internal SWITCH_BLOCKSAssociationData() : base(elementType, name, name, false, (Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions.ProviderBinaryAssociationData)null)

                {
                }
            }
        }
        #endregion
        #region Generalizations
        /// <summary>
        /// Because this is a Type value and not a C# base class, an is or as test of an Activation
        /// against TogetherNode fails; the relation exists only through this field.
        /// </summary>
        public class generalizations
        {
            public static readonly System.Type TogetherNode = typeof(Elrevia.Together.OpenAPI3.Model.Uml.Together.TogetherNode);
        }
        #endregion
        #endregion
    }
}
