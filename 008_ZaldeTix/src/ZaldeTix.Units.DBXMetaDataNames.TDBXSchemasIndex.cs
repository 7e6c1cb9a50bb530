/*
 * Numbers the schema metadata entries of the ZaldeTix.DBXMetaDataNames unit with byte constants,
 * in the same order as the names in TDBXSchemasColumns. The object members forward to
 * TObjectHelper, with static members casting Self to ClassReference before the call. A static
 * constructor ensures the DBXMetaDataNames type is initialized first.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;


namespace ZaldeTix
{

    [TUnitNameAttribute("ZaldeTix.DBXMetaDataNames")]
    public partial class TDBXSchemasIndex
    {
        /// <summary>
        /// This is the first entry, matching TDBXSchemasColumns.CatalogName by name.
        /// </summary>
        public const byte CatalogName = 0;
        /// <summary>
        /// This is the second entry, matching TDBXSchemasColumns.SchemaName.
        /// </summary>
        public const byte SchemaName = 1;
        /// <summary>
        /// Last repeats the highest number, SchemaName = 1, so the range 0 to 1 covers Last + 1 = 2
        /// entries. If an entry is added, Last must change with it.
        /// </summary>
        public const byte Last = 1;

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
        /// The Self argument must convert to ClassReference, and this cast is where an
        /// unconvertible argument fails.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(bg Self)
        {
            return TObjectHelper.ClassName((ClassReference)Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(bg Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
        }

        [TMethod(4u)]
        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public static ClassReference ClassParent(bg Self)
        {
            return TObjectHelper.ClassParent((ClassReference)Self);
        }

        [TMethod(4u)]
        public static System.Type ClassInfo(bg Self)
        {
            return TObjectHelper.ClassInfo((ClassReference)Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(bg Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
        }

        [TMethod(4u)]
        public static MemberInfo MethodAddress(bg Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress((ClassReference)Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(bg Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName((ClassReference)Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Runs the DBXMetaDataNames type initializer when this class initializes. Reading
        /// CatalogName, SchemaName or Last does not run this constructor.
        /// </summary>
        static TDBXSchemasIndex()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
        }

    };

    }
