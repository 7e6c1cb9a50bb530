/*
 * Holds the command-type strings of the DBXCommon unit as string constants, each a dotted text
 * value such as "Dbx.SQL". Its instance and static members pass their call and receiver to
 * TObjectHelper. The static constructor first runs DBXCommon's type initializer, so that setup is
 * done before a static method or an instance of this class is used. Reading a constant does not
 * trigger that constructor, because C# copies const values into the calling code at compile time.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Reflection;

using Elrevia.Delphi;
using ZaldeTix.Units;

namespace ZaldeTix
{
    [TUnitName("ZaldeTix.DBXCommon")]
    public partial class TDBXCommandTypes
    {
        #region Fields

        /// <summary>
        /// Changing any of these strings requires recompiling callers in other assemblies, because
        /// each caller holds its own copy of the const value.
        /// </summary>
        public const string DbxSQL = "Dbx.SQL";
        public const string DbxStoredProcedure = "Dbx.StoredProcedure";
        public const string DbxTable = "Dbx.Table";
        public const string DbxMetaData = "Dbx.MetaData";
        public const string DbxCommand = "Dbx.Command";
        public const string DbxPool = "Dbx.Pool";
        public const string DSServerMethod = "DataSnap.ServerMethod";

        #endregion

        #region Constructors

        /// <summary>
        /// RunClassConstructor runs DBXCommon's static constructor at most once per application
        /// domain, so the same call from the other classes here does no further work after the
        /// first one.
        /// </summary>
        static TDBXCommandTypes()
        {
RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
        }

        #endregion

        #region Methods

        public void Free()
        {
TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))] /*System.Type*/ public ClassReference ClassType( /*TDBXCommandTypes*/ )
        {
return TObjectHelper.ClassType(this);
        }

        [TMethod(4)]
        public static string ClassName(/*TDBXCommandTypes*/dy Self)
        {
return TObjectHelper.ClassName(Self);
        }

        [TMethod(4)]
        public static Boolean ClassNameIs(/*TDBXCommandTypes*/dy Self, [In] string Name)
        {
return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4)]
        [return: TAliasType(typeof(ClassReference))] /*System.Type*/
        public static ClassReference ClassParent(/*TDBXCommandTypes*/dy Self)
        {
return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4)]
        public static System.Type ClassInfo(/*TDBXCommandTypes*/dy Self)
        {
return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4)]
        public static Boolean InheritsFrom(/*TDBXCommandTypes*/dy Self, /*System.Type*/ClassReference AClass)
        {
return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4)]
        public static MemberInfo MethodAddress(/*TDBXCommandTypes*/dy Self, [In] string AName)
        {
return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4)]
        public static string MethodName(/*TDBXCommandTypes*/dy Self, MemberInfo ACode)
        {
return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress( /*TDBXCommandTypes*/ [In] string AName)
        {
return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch( /*TDBXCommandTypes*/ ref object Message)
        {
TObjectHelper.Dispatch(this, ref Message);
        }

        #endregion
    }
}
