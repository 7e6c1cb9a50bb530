/*
 * Lists six synonym column names for the ZaldeTix.DBXMetaDataNames unit as string constants whose
 * values equal their names. Three describe the synonym itself: catalog, schema and synonym name.
 * Three carry the Table prefix for the table side. TDBXSynonymsIndex numbers the same six names 0
 * to 5. The remaining members forward to TObjectHelper, casting Self to ClassReference in the
 * static ones, and the static constructor initializes the DBXMetaDataNames type.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;


namespace ZaldeTix
{

    [TUnitNameAttribute("ZaldeTix.DBXMetaDataNames")]
    public partial class TDBXSynonymsColumns
    {
        /// <summary>
        /// Together with the next two constants, this names the synonym's own catalog, schema and
        /// name, numbered 0 to 2 in TDBXSynonymsIndex.
        /// </summary>
        public const string CatalogName = "CatalogName";
        public const string SchemaName = "SchemaName";
        public const string SynonymName = "SynonymName";
        /// <summary>
        /// This and the next two carry a Table prefix and are numbered 3 to 5 in TDBXSynonymsIndex.
        /// TableName here, as a string, is the same text as TDBXTablesColumns.TableName.
        /// </summary>
        public const string TableCatalogName = "TableCatalogName";
        public const string TableSchemaName = "TableSchemaName";
        public const string TableName = "TableName";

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
        /// Casts the Self argument to ClassReference, then returns TObjectHelper's class name for
        /// it. The other static members follow this same pattern.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(bh Self)
        {
            return TObjectHelper.ClassName((ClassReference)Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(bh Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
        }

        [TMethod(4u)]
        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public static ClassReference ClassParent(bh Self)
        {
            return TObjectHelper.ClassParent((ClassReference)Self);
        }

        [TMethod(4u)]
        public static System.Type ClassInfo(bh Self)
        {
            return TObjectHelper.ClassInfo((ClassReference)Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(bh Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
        }

        [TMethod(4u)]
        public static MemberInfo MethodAddress(bh Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress((ClassReference)Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(bh Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName((ClassReference)Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        /// <summary>
        /// Message is a ref parameter, so any replacement made by TObjectHelper.Dispatch reaches
        /// the caller's variable.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Ties initialization of this class to the DBXMetaDataNames type initializer. The six
        /// string consts are compiled into their readers and do not trigger it.
        /// </summary>
        static TDBXSynonymsColumns()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
        }

    };

    }
