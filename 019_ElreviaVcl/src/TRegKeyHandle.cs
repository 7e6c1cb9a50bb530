/*
 * Wraps a registry key handle value and a lazy-write flag, and exposes both as plain properties
 * that read and write the two fields directly, with no checks. The static constructor makes sure
 * the Registry unit's class constructor has run before any member of this type is used. The other
 * methods give the class Delphi-style object behaviour by passing this instance or a __Class value
 * to TObjectHelper and returning its result unchanged.
 */
namespace Elrevia.Vcl
{
    using Elrevia.Vcl;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Delphi.Units;
    using System; 
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Vcl.Units;
    
    [global::Elrevia.Delphi.TUnitName("Elrevia.Vcl.Registry")]
    public partial  class TRegKeyHandle
    {
        /// <summary>
        /// Raw handle value; nothing in this class opens, checks or closes it, so a zero or stale
        /// value is stored and returned as given.
        /// </summary>
        internal System.IntPtr FHandle;
        /// <summary>
        /// Defaults to false until LazyWrite is set.
        /// </summary>
        internal bool FLazyWrite;

        static TRegKeyHandle() 
        {
            // RunClassConstructor runs a type's static constructor at most once, so the unit-level
            // initialization of Registry is done before this type's first use.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Registry).TypeHandle);
        }

        [System.ComponentModel.Browsable(false)]
        [THandle]
        public System.IntPtr Handle 
        {
            // Returns the stored field as is, with no validation or lookup.
            [return: THandle]
            get
            {
                System.IntPtr result = FHandle;
                return result;
            }
            [param: THandle]
            set
            {
                FHandle = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public bool LazyWrite 
        {
            get
            {
                bool result = FLazyWrite;
                return result;
            }
            set
            {
                FLazyWrite = value;
            }
        }

        /// <summary>
        /// Release goes entirely through TObjectHelper.Free; the stored handle is not touched here.
        /// </summary>
        public void Free()
        {
            global::Elrevia.Delphi.TObjectHelper.Free(this);
        }

        [return: global::Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi._TClass))]
        public Elrevia.Delphi._TClass ClassType()
        {
            global::Elrevia.Delphi._TClass result = global::Elrevia.Delphi.TObjectHelper.ClassType(this);
            return result;
        }

        /// <summary>
        /// Class functions receive Self as a __Class value rather than an instance, so callers pass
        /// the class reference.
        /// </summary>
        [global::Elrevia.Delphi.TMethod(global::Elrevia.Delphi.MethodKind.ClassFunction)]
        public static string ClassName(Elrevia.Vcl.TRegKeyHandle.__Class Self)
        {
            string result = global::Elrevia.Delphi.TObjectHelper.ClassName(Self);
            return result;
        }

        [global::Elrevia.Delphi.TMethod(global::Elrevia.Delphi.MethodKind.ClassFunction)]
        public static bool ClassNameIs(Elrevia.Vcl.TRegKeyHandle.__Class Self, [In] string Name)
        {
            bool result = global::Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
            return result;
        }

        [global::Elrevia.Delphi.TMethod(global::Elrevia.Delphi.MethodKind.ClassFunction)]
        [return: global::Elrevia.Delphi.TAliasType(typeof(Elrevia.Delphi._TClass))]
        public static Elrevia.Delphi._TClass ClassParent(Elrevia.Vcl.TRegKeyHandle.__Class Self)
        {
            Elrevia.Delphi._TClass result = global::Elrevia.Delphi.TObjectHelper.ClassParent(Self);
            return result;
        }

        [global::Elrevia.Delphi.TMethod(global::Elrevia.Delphi.MethodKind.ClassFunction)]
        public static System.Type ClassInfo(Elrevia.Vcl.TRegKeyHandle.__Class Self)
        {
            System.Type result = global::Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
            return result;
        }

        [global::Elrevia.Delphi.TMethod(global::Elrevia.Delphi.MethodKind.ClassFunction)]
        public static bool InheritsFrom(Elrevia.Vcl.TRegKeyHandle.__Class Self, Elrevia.Delphi._TClass AClass)
        {
            bool result = global::Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
            return result;
        }

        /// <summary>
        /// Lookup by name goes through the helper, and the result is a reflection MemberInfo rather
        /// than a code address.
        /// </summary>
        [global::Elrevia.Delphi.TMethod(global::Elrevia.Delphi.MethodKind.ClassFunction)]
        public static System.Reflection.MemberInfo MethodAddress(Elrevia.Vcl.TRegKeyHandle.__Class Self, [In] string AName)
        {
            System.Reflection.MemberInfo result = global::Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
            return result;
        }

        /// <summary>
        /// Takes the MemberInfo form that MethodAddress returns and asks the helper for its name.
        /// </summary>
        [global::Elrevia.Delphi.TMethod(global::Elrevia.Delphi.MethodKind.ClassFunction)]
        public static string MethodName(Elrevia.Vcl.TRegKeyHandle.__Class Self, System.Reflection.MemberInfo ACode)
        {
            string result = global::Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
            return result;
        }

        public object FieldAddress([In] string AName)
        {
            object result = global::Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
            return result;
        }

        /// <summary>
        /// Message is passed by reference, so any replacement the helper makes is visible to the
        /// caller.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            global::Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
