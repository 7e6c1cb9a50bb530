/*
 * Defines the role column name for the ZaldeTix.DBXMetaDataNames unit as a string constant. It
 * also carries object members that forward to TObjectHelper: instance calls pass this, and static
 * calls cast Self to ClassReference first. Loading the class also initializes the DBXMetaDataNames
 * type, through its static constructor.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;


namespace ZaldeTix
{

    [TUnitNameAttribute("ZaldeTix.DBXMetaDataNames")]
    public partial class TDBXRolesColumns
    {
        /// <summary>
        /// The value is the constant's own name. TDBXRolesIndex declares a byte constant with this
        /// same name, numbered 0.
        /// </summary>
        public const string RoleName = "RoleName";

        /// <summary>
        /// Passes this to TObjectHelper.Free. Nothing in this class runs after the call.
        /// </summary>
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
        /// This and the other static members differ only in the helper method they call. Each one
        /// casts the Self argument to ClassReference, so an argument with no such conversion fails
        /// at the cast.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(bd Self)
        {
            return TObjectHelper.ClassName((ClassReference)Self);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(bd Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
        }

        [TMethod(4u)]
        [return: TAliasTypeAttribute(typeof(ClassReference))]
        public static ClassReference ClassParent(bd Self)
        {
            return TObjectHelper.ClassParent((ClassReference)Self);
        }

        [TMethod(4u)]
        public static System.Type ClassInfo(bd Self)
        {
            return TObjectHelper.ClassInfo((ClassReference)Self);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(bd Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
        }

        [TMethod(4u)]
        public static MemberInfo MethodAddress(bd Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress((ClassReference)Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(bd Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName((ClassReference)Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        /// <summary>
        /// Because Message is passed by ref, TObjectHelper.Dispatch can replace the caller's
        /// variable, and the caller sees that change.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Forces the DBXMetaDataNames type initializer to run before this class's static state is
        /// used. Using the RoleName const does not run this constructor.
        /// </summary>
        static TDBXRolesColumns()
        {
            RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataNames).TypeHandle);
        }

    };

    }
