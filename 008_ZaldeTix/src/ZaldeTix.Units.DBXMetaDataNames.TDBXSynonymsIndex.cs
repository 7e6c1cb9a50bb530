/*
 * Numbers the six synonym metadata entries of the ZaldeTix.DBXMetaDataNames unit with byte
 * constants. The order matches the names in TDBXSynonymsColumns, and Last marks the highest
 * number. The object members forward to TObjectHelper, with static members casting Self to
 * ClassReference before the call. The static constructor makes the DBXMetaDataNames type
 * initializer run first.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;


namespace ZaldeTix
{

    [TUnitNameAttribute("ZaldeTix.DBXMetaDataNames")]
    public partial class TDBXSynonymsIndex
    {
        /// <summary>
        /// Entries 0 to 2 describe the synonym itself.
        /// </summary>
        public const byte CatalogName = 0;
        public const byte SchemaName = 1;
        public const byte SynonymName = 2;
        /// <summary>
        /// Entries 3 to 5 carry the Table prefix, matching the Table* names in TDBXSynonymsColumns.
        /// </summary>
        public const byte TableCatalogName = 3;
        public const byte TableSchemaName = 4;
        public const byte TableName = 5;
        /// <summary>
        /// Last equals TableName, the highest number. The range 0 to 5 gives Last + 1 = 6 entries,
        /// one per name in TDBXSynonymsColumns, so Last must be updated when an entry is appended.
        /// </summary>
        public const byte Last = 5;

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
        /// Self is cast to ClassReference before the call, so an argument with no such conversion
        /// fails at this point.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(bi Self)
        {
            return TObjectHelper.ClassName((ClassReference)Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(bi Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
        }

        [TMethod(4u)]
        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public static ClassReference ClassParent(bi Self)
        {
            return TObjectHelper.ClassParent((ClassReference)Self);
        }

        [TMethod(4u)]
        public static System.Type ClassInfo(bi Self)
        {
            return TObjectHelper.ClassInfo((ClassReference)Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(bi Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
        }

        /// <summary>
        /// Returns the MemberInfo that TObjectHelper finds for AName, taking no further action on
        /// the result here.
        /// </summary>
        [TMethod(4u)]
        public static MemberInfo MethodAddress(bi Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress((ClassReference)Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(bi Self, MemberInfo ACode)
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
        /// Ensures the DBXMetaDataNames type initializer runs when this class initializes. The byte
        /// consts are inlined, so reading them does not trigger it.
        /// </summary>
        static TDBXSynonymsIndex()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
        }

    };

    }
