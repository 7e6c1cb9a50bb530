/*
 * Abstract base for objects that turn a numeric data type code and an unsigned flag into a
 * platform type name string, supplied by each subclass through GetPlatformTypeName. The other
 * members copy the Delphi TObject surface (Free, ClassType, ClassName, MethodAddress, Dispatch and
 * similar), and each one simply hands its arguments to TObjectHelper and returns its result.
 */
namespace ZaldeTix
{
    using ZaldeTix.Units;
    using Elrevia.Delphi;
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMetaDataReader")]
    public abstract partial class TDBXPlatformTypeNames
    {
        static TDBXPlatformTypeNames()
        {
            // RunClassConstructor forces DBXMetaDataReader's static initialisation before this
            // type is used. The runtime runs a type initializer at most once, so calling it again
            // from other static constructors does no harm.
            RuntimeHelpers.RunClassConstructor(typeof(DBXMetaDataReader).TypeHandle);
        }

        public TDBXPlatformTypeNames()
        {
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// The TMethod(0x4) members stand in for Delphi class methods: they are static and take the
        /// metaclass as an explicit Self argument instead of an instance.
        /// </summary>
        [TMethod(0x4)]
        public static string ClassName(MetaClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(0x4)]
        public static bool ClassNameIs(MetaClass Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(0x4)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(MetaClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(0x4)]
        public static Type ClassInfo(MetaClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(0x4)]
        public static bool InheritsFrom(MetaClass Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(0x4)]
        public static MemberInfo MethodAddress(MetaClass Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(0x4)]
        public static string MethodName(MetaClass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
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
        /// DataType is a numeric code, and IsUnsigned picks the unsigned variant where a type has
        /// one; the class holds no shared mapping.
        /// </summary>
        public abstract string GetPlatformTypeName([In] int DataType, [In] bool IsUnsigned);
    }
}
