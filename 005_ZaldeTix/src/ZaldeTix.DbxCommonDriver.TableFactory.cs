/*
 * Exposes a factory that hands out new table objects, along with the Delphi-style object members
 * this runtime gives its classes. Each of those members forwards to TObjectHelper, passing either
 * this instance or an explicit Self for the class-level calls. The static constructor initializes
 * the matching unit class first.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace ZaldeTix
{
    [TUnitName("ZaldeTix.DBXTableFactory")]
    public partial class TDBXTableFactory
    {
        public static TDBXTable CreateDBXTable()
        {
            // Each call returns a fresh TDBXDataTableTable typed as the TDBXTable base, so no two
            // callers share an instance.
            return new TDBXDataTableTable();
        }

        #region Delphi Class boilerplate

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        // Class methods

        [TMethod(Elrevia.Vcl.TypInfo.TMethodKind.mkClassProcedure)]
        public static string ClassName(hb Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        /// <summary>
        /// Class-level members are static and receive the class as Self instead of using an
        /// instance, matching the class procedures the TMethod attribute marks them as.
        /// </summary>
        [TMethod(Elrevia.Vcl.TypInfo.TMethodKind.mkClassProcedure)]
        public static bool ClassNameIs(hb Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(Elrevia.Vcl.TypInfo.TMethodKind.mkClassProcedure)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(hb Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(Elrevia.Vcl.TypInfo.TMethodKind.mkClassProcedure)]
        public static Type ClassInfo(hb Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(Elrevia.Vcl.TypInfo.TMethodKind.mkClassProcedure)]
        public static bool InheritsFrom(hb Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(Elrevia.Vcl.TypInfo.TMethodKind.mkClassProcedure)]
        public static MemberInfo MethodAddress(hb Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(Elrevia.Vcl.TypInfo.TMethodKind.mkClassProcedure)]
        public static string MethodName(hb Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }


        // Instance methods

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        /// <summary>
        /// Message is passed by reference, so any change the helper's dispatch makes to it is
        /// visible to the caller.
        /// </summary>
        public void Dispatch(ref Object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        #endregion Delphi Class boilerplate

        static TDBXTableFactory()
        {
            // Runs the unit class's static initializer before this type is first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTableFactory).TypeHandle);
        }
    }
}
