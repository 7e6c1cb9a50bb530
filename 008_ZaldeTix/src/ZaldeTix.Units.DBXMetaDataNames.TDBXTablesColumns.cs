/*
 * Holds four table column names for the ZaldeTix.DBXMetaDataNames unit as string constants, each
 * equal to its own name. The other members forward to TObjectHelper: instance members pass this,
 * and static members cast Self to ClassReference and return the helper's result unchanged. The
 * static constructor runs the DBXMetaDataNames type initializer when this class is first
 * initialized.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;


namespace ZaldeTix
{

    [TUnitNameAttribute("ZaldeTix.DBXMetaDataNames")]
    public partial class TDBXTablesColumns
    {
        /// <summary>
        /// CatalogName and SchemaName here hold the same text as the same-named constants in
        /// TDBXSchemasColumns and TDBXSynonymsColumns.
        /// </summary>
        public const string CatalogName = "CatalogName";
        public const string SchemaName = "SchemaName";
        /// <summary>
        /// The same text as TDBXSynonymsColumns.TableName.
        /// </summary>
        public const string TableName = "TableName";
        /// <summary>
        /// This is the only name of the four that appears in no other class of this unit shown
        /// here.
        /// </summary>
        public const string TableType = "TableType";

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
        /// Like every static member below, this casts Self to ClassReference before handing it to
        /// TObjectHelper.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(bj Self)
        {
            return TObjectHelper.ClassName((ClassReference)Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(bj Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
        }

        [TMethod(4u)]
        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public static ClassReference ClassParent(bj Self)
        {
            return TObjectHelper.ClassParent((ClassReference)Self);
        }

        [TMethod(4u)]
        public static System.Type ClassInfo(bj Self)
        {
            return TObjectHelper.ClassInfo((ClassReference)Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(bj Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
        }

        [TMethod(4u)]
        public static MemberInfo MethodAddress(bj Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress((ClassReference)Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(bj Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName((ClassReference)Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        /// <summary>
        /// Because Message is passed by ref, TObjectHelper.Dispatch can assign a new value that the
        /// caller then sees.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Initializes the DBXMetaDataNames type along with this class. Reading the four string
        /// consts does not run this constructor, because their values are compiled into the code
        /// that reads them.
        /// </summary>
        static TDBXTablesColumns()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
        }

    };
}
