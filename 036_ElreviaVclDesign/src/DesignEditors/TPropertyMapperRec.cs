/*
 * Pairs a Group number with a TPropertyMapperFunc value in two public fields. It has no logic
 * beyond helpers that forward to TObjectHelper for the Delphi object model. Both fields start at
 * their defaults and are filled by whoever creates the record.
 */
namespace Elrevia.Vcl.Design.DesignEditors
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Resources;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl.Design.DesignIntf;
    using Elrevia.Vcl.SysUtils;
    
    internal class TPropertyMapperRec
    {
        public int Group;

        /// <summary>
        /// Stays null until assigned; nothing in this class calls it.
        /// </summary>
        public TPropertyMapperFunc Mapper;
        
        /// <summary>
        /// Free and the members below forward to TObjectHelper. The static ones take the class
        /// reference explicitly as Self, while Free, ClassType, FieldAddress and Dispatch act on
        /// this instance.
        /// </summary>
        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }
        
        public Elrevia.Delphi.ClassReference ClassType()
        {
            Elrevia.Delphi.ClassReference Result;
            Result = Elrevia.Delphi.TObjectHelper.ClassType(this);
            return Result;
        }
        
        public static string ClassName(Elrevia.Delphi.ClassReference Self)
        {
            string Result;
            Result = Elrevia.Delphi.TObjectHelper.ClassName(Self);
            return Result;
        }
        
        public static bool ClassNameIs(Elrevia.Delphi.ClassReference Self, string Name)
        {
            bool Result;
            Result = Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
            return Result;
        }
        
        public static Elrevia.Delphi.ClassReference ClassParent(Elrevia.Delphi.ClassReference Self)
        {
            Elrevia.Delphi.ClassReference Result;
            Result = Elrevia.Delphi.TObjectHelper.ClassParent(Self);
            return Result;
        }
        
        public static System.Type ClassInfo(Elrevia.Delphi.ClassReference Self)
        {
            System.Type Result;
            Result = Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
            return Result;
        }
        
        public static bool InheritsFrom(Elrevia.Delphi.ClassReference Self, Elrevia.Delphi.ClassReference AClass)
        {
            bool Result;
            Result = Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
            return Result;
        }
        
        public static MemberInfo MethodAddress(Elrevia.Delphi.ClassReference Self, string AName)
        {
            MemberInfo Result;
            Result = Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
            return Result;
        }
        
        public static string MethodName(Elrevia.Delphi.ClassReference Self, MemberInfo ACode)
        {
            string Result;
            Result = Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
            return Result;
        }
        
        public object FieldAddress(string AName)
        {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Forces Unit's static constructor to run before this type is used, so anything it
        /// initialises is ready.
        /// </summary>
        static TPropertyMapperRec()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        
        /// <summary>
        /// Leaves Group at 0 and Mapper null.
        /// </summary>
        public TPropertyMapperRec()
        {
        }
    }
}
