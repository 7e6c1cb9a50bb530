/*
 * Numbers the single role entry of the ZaldeTix.DBXMetaDataNames unit with byte constants. Its
 * object members forward to TObjectHelper: instance members pass this, and static members cast
 * Self to ClassReference and return whatever the helper returns. On first use, the static
 * constructor initializes the DBXMetaDataNames type.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;


namespace ZaldeTix
{

    [TUnitNameAttribute("ZaldeTix.DBXMetaDataNames")]
    public partial class TDBXRolesIndex
    {
        /// <summary>
        /// This matches the RoleName string constant in TDBXRolesColumns by name. As the only
        /// entry, it takes 0.
        /// </summary>
        public const byte RoleName = 0;
        /// <summary>
        /// This equals RoleName, the highest number here. A loop from 0 to Last therefore visits
        /// exactly one entry.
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
        /// The Self argument is cast to ClassReference before TObjectHelper sees it. The result,
        /// the class name string, is returned as is.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(be Self)
        {
            return TObjectHelper.ClassName((ClassReference)Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(be Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
        }

        [TMethod(4u)]
        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public static ClassReference ClassParent(be Self)
        {
            return TObjectHelper.ClassParent((ClassReference)Self);
        }

        [TMethod(4u)]
        public static System.Type ClassInfo(be Self)
        {
            return TObjectHelper.ClassInfo((ClassReference)Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(be Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
        }

        [TMethod(4u)]
        public static MemberInfo MethodAddress(be Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress((ClassReference)Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(be Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName((ClassReference)Self, ACode);
        }

        /// <summary>
        /// Forwards the name and this to TObjectHelper and returns its object result unchanged,
        /// with no check of AName here.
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
        /// Ensures the DBXMetaDataNames type initializer has run whenever this class is
        /// initialized. Reading its const fields does not trigger this.
        /// </summary>
        static TDBXRolesIndex()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
        }

    };

    }
