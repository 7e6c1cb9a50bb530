/*
 * Supplies the byte constants of the reserved-words index in the ZaldeTix.DBXMetaDataNames unit,
 * along with a set of object members that hand their work to TObjectHelper. Instance members pass
 * this. Static members take a Self argument, cast it to ClassReference, forward it and return the
 * helper's result unchanged. The static constructor makes the DBXMetaDataNames type initializer
 * run first.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;


namespace ZaldeTix
{

    [TUnitNameAttribute("ZaldeTix.DBXMetaDataNames")]
    public partial class TDBXReservedWordsIndex
    {
        /// <summary>
        /// The only entry, numbered 0.
        /// </summary>
        public const byte ReservedWord = 0;
        /// <summary>
        /// Last holds the highest number in use, so the range here is 0 to 0: one entry, and Last +
        /// 1 = 1 as a count.
        /// </summary>
        public const byte Last = 0;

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
        /// A Self argument that cannot convert to ClassReference fails at this cast, before
        /// TObjectHelper is reached.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(bc Self)
        {
            return TObjectHelper.ClassName((ClassReference)Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(bc Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
        }

        [TMethod(4u)]
        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public static ClassReference ClassParent(bc Self)
        {
            return TObjectHelper.ClassParent((ClassReference)Self);
        }

        [TMethod(4u)]
        public static System.Type ClassInfo(bc Self)
        {
            return TObjectHelper.ClassInfo((ClassReference)Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(bc Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
        }

        [TMethod(4u)]
        public static MemberInfo MethodAddress(bc Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress((ClassReference)Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(bc Self, MemberInfo ACode)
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
        /// Runs the DBXMetaDataNames type initializer when this class is first initialized. Reading
        /// ReservedWord or Last does not trigger it, because C# compiles const values into the code
        /// that reads them.
        /// </summary>
        static TDBXReservedWordsIndex()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
        }

    };

    }
