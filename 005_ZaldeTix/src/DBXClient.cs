/*
 * Declares two abstract handler contracts for the ZaldeTix.DBXCommon unit. TRequestCommandHandler
 * collects commands, each paired with its connection, plus error messages. TResultCommandHandler
 * reads commands and their parameters back by position. Subclasses supply the abstract members.
 * Every other member forwards to Delphi.TObjectHelper, passing either the instance or a
 * ClassReference, so both types offer the same object-style surface (Free, ClassName,
 * InheritsFrom, Dispatch) without holding any state of their own.
 */
namespace ZaldeTix
{
    using Elrevia.Delphi;
    using Delphi = Elrevia.Delphi;
    using System;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// AddCommand stores a command together with the connection it runs on, and AddCommandError
    /// records a message in place of a command. ClearCommands empties whatever a subclass has
    /// stored.
    /// </summary>
    [TUnitName("ZaldeTix.DBXCommon")]
    public abstract class TRequestCommandHandler
    {
        public abstract void AddCommandError(string ErrorMessage);
        public abstract void AddCommand(TDBXCommand Command, TDBXConnection DBXConnection);
        public abstract void ClearCommands();
        /// <summary>
        /// Free hands this instance to the helper. The class declares no fields of its own, so
        /// anything to release belongs to the subclass or the helper.
        /// </summary>
        public void Free()
        {
            Delphi.TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public Delphi.ClassReference ClassType()
        {
            return Delphi.TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// The static members take the class reference as an explicit Self argument instead of
        /// using this, so they can be called without an instance, as in
        /// ClassName(someClassReference).
        /// </summary>
        [TMethod(4)]
        public static string ClassName(Delphi.ClassReference Self)
        {
            return Delphi.TObjectHelper.ClassName(Self);
        }

        [TMethod(4)]
        public static bool ClassNameIs(Delphi.ClassReference Self, [In] string Name)
        {
            return Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4)]
        [return: TAliasType(typeof(ClassReference))]
        public static Delphi.ClassReference ClassParent(Delphi.ClassReference Self)
        {
            return Delphi.TObjectHelper.ClassParent(Self);
        }

        [TMethod(4)]
        public static Type ClassInfo(Delphi.ClassReference Self)
        {
            return Delphi.TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4)]
        public static bool InheritsFrom(Delphi.ClassReference Self, Delphi.ClassReference AClass)
        {
            return Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        /// <summary>
        /// MethodAddress looks up a reflection MemberInfo by name, and MethodName maps such a
        /// MemberInfo back to a name, so the two work as a pair.
        /// </summary>
        [TMethod(4)]
        public static MemberInfo MethodAddress(Delphi.ClassReference Self, [In] string AName)
        {
            return Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4)]
        public static string MethodName(Delphi.ClassReference Self, MemberInfo ACode)
        {
            return Delphi.TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>
        /// FieldAddress returns the result as a plain object rather than a pointer, so callers must
        /// cast it to the type they expect.
        /// </summary>
        public object FieldAddress([In] string AName)
        {
            return Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        /// <summary>
        /// Message is passed by ref, so the helper can replace the caller's message object and the
        /// caller sees the new one.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
    }

    /// <summary>
    /// GetCommandParameter is overloaded so the command can be located either by its position or by
    /// the command object itself. GetParameterCount takes a command position.
    /// </summary>
    [TUnitName("ZaldeTix.DBXCommon")]
    public abstract class TResultCommandHandler
    {
        public abstract int GetCommandCount();
        public abstract int GetParameterCount(int Index);
        public abstract TDBXCommand GetCommand(int Index);
        public abstract TDBXParameter GetCommandParameter(int CommandIndex, int ParameterIndex);
        public abstract TDBXParameter GetCommandParameter(TDBXCommand Command, int Index);
        /// <summary>
        /// Free and the reflection-style members forward exactly as in the request handler above.
        /// </summary>
        public void Free()
        {
            Delphi.TObjectHelper.Free(this);
        }
        [return: TAliasType(typeof(ClassReference))]
        public Delphi.ClassReference ClassType()
        {
            return Delphi.TObjectHelper.ClassType(this);
        }

        [TMethod(4)]
        public static string ClassName(Delphi.ClassReference Self)
        {
            return Delphi.TObjectHelper.ClassName(Self);
        }

        [TMethod(4)]
        public static bool ClassNameIs(Delphi.ClassReference Self, [In] string Name)
        {
            return Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4)]
        [return: TAliasType(typeof(ClassReference))]
        public static Delphi.ClassReference ClassParent(Delphi.ClassReference Self)
        {
            return Delphi.TObjectHelper.ClassParent(Self);
        }

        [TMethod(4)]
        public static Type ClassInfo(Delphi.ClassReference Self)
        {
            return Delphi.TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4)]
        public static bool InheritsFrom(Delphi.ClassReference Self, Delphi.ClassReference AClass)
        {
            return Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4)]
        public static MemberInfo MethodAddress(Delphi.ClassReference Self, [In] string AName)
        {
            return Delphi.TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4)]
        public static string MethodName(Delphi.ClassReference Self, MemberInfo ACode)
        {
            return Delphi.TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
