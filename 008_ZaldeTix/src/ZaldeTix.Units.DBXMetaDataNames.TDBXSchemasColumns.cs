/*
 * Holds the catalog and schema column names for schema metadata in the ZaldeTix.DBXMetaDataNames
 * unit as string constants. Each value equals its constant's name, and TDBXSchemasIndex pairs each
 * of these names with a byte constant. The remaining members forward to TObjectHelper, with static
 * ones casting Self to ClassReference first. The static constructor runs the DBXMetaDataNames type
 * initializer.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;


namespace ZaldeTix
{

    [TUnitNameAttribute("ZaldeTix.DBXMetaDataNames")]
    public partial class TDBXSchemasColumns
    {
        /// <summary>
        /// TDBXSchemasIndex has CatalogName = 0 for this name.
        /// </summary>
        public const string CatalogName = "CatalogName";
        /// <summary>
        /// TDBXSchemasIndex has SchemaName = 1 for this name.
        /// </summary>
        public const string SchemaName = "SchemaName";

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// This static method, like the six after it, casts Self to ClassReference and returns the
        /// helper's result. An argument without that conversion fails here.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(bf Self)
        {
            return TObjectHelper.ClassName((ClassReference)Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(bf Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
        }

        [TMethod(4u)]
        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public static ClassReference ClassParent(bf Self)
        {
            return TObjectHelper.ClassParent((ClassReference)Self);
        }

        [TMethod(4u)]
        public static System.Type ClassInfo(bf Self)
        {
            return TObjectHelper.ClassInfo((ClassReference)Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(bf Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
        }

        [TMethod(4u)]
        public static MemberInfo MethodAddress(bf Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress((ClassReference)Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(bf Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName((ClassReference)Self, ACode);
        }

        /// <summary>
        /// The lookup by AName is left entirely to TObjectHelper.FieldAddress, which receives this,
        /// and whatever object it yields is returned.
        /// </summary>
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Initializes the DBXMetaDataNames type together with this class. The two string consts
        /// are inlined by the compiler, so reading them does not run this constructor.
        /// </summary>
        static TDBXSchemasColumns()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
        }

    };

    }
