/*
 * Declares TFocusState, which reports int as its implementation type, and TTaskWindow, a node that
 * holds a window handle and a link to another node. TTaskWindow's object-model members all forward
 * to TObjectHelper. Its static constructor runs the Forms unit's class constructor first.
 */
using Elrevia.Delphi;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Forms
{
    public class TFocusState : TUniqueTypeModifier
    {
        /// <summary>
        /// Returns typeof(int), so code that asks this modifier for its runtime representation gets
        /// a plain int.
        /// </summary>
        public static global::System.Type GetImplType()
        { return typeof(int); }
    }

    internal partial class TTaskWindow
    {
        /// <summary>
        /// Next links to another TTaskWindow, so instances can be chained. Window holds a handle
        /// value as a uint.
        /// </summary>
        public TTaskWindow Next;
        public uint Window;

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(TClass))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// The class-level members take a MetaClass as Self in place of an instance and pass it
        /// straight to TObjectHelper.
        /// </summary>
        public static global::System.String ClassName(TTaskWindow.MetaClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        public static bool ClassNameIs(TTaskWindow.MetaClass Self, [In()] global::System.String Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [return: TAliasType(typeof(TClass))]
        public static ClassReference ClassParent(TTaskWindow.MetaClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        public static global::System.Type ClassInfo(TTaskWindow.MetaClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        public static bool InheritsFrom(TTaskWindow.MetaClass Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static MemberInfo MethodAddress(TTaskWindow.MetaClass Self, [In()] global::System.String AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        public static global::System.String MethodName(TTaskWindow.MetaClass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In()] global::System.String AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Runs the Forms unit's class constructor first, so that unit's static state is set up
        /// before any TTaskWindow is created or used.
        /// </summary>
        static TTaskWindow()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
        }

        public TTaskWindow()
        {
        }

        /// <summary>
        /// Class reference for TTaskWindow; its constructor binds it to TTaskWindow's type handle,
        /// which is what the static members receive as Self.
        /// </summary>
        public class MetaClass : Elrevia.Delphi.ClassReference
        {
            public MetaClass() { FInstanceTypeHandle = typeof(TTaskWindow).TypeHandle; }
        }
    }
}
