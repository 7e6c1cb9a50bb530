/*
 * Identifies a lookup by a class's type information together with a set of type-kind filters.
 * Equals requires both parts to match, while GetHashCode uses only the type. Keys for one class
 * with different filters therefore share a hash value but still compare unequal.
 * TPropertyCandidateHashTable relies on this Equals in its KeyEquals.
 */
namespace Elrevia.Vcl.Design.DesignEditors
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Resources;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl.TypInfo;

    internal class TPropertyCandidateKey : System.IComparable
    {
        /// <summary>
        /// Type information the key stands for, and the only input to the hash code.
        /// </summary>
        private System.Type FClassInfo;
        
        /// <summary>
        /// Filter set that must match exactly for two keys to be equal.
        /// </summary>
        private TTypeKinds FFilters;
        
        /// <summary>
        /// Returns 0 for an equal key, -1 for null and 1 for anything else, including an unequal
        /// key or another type. It separates equal from unequal but defines no order.
        /// </summary>
        protected int CompareTo(object Obj)
        {
            if (Equals(Obj)) 
            {
                return 0;
            }
            else if(Obj == null) 
            {
                return -1;
            }
            else 
            {
                return 1;
            }
        }
        
        /// <summary>
        /// Forwards the IComparable call to the protected CompareTo.
        /// </summary>
        int IComparable.CompareTo(object Obj)
        {
            int Result = 0;
            Result = this.CompareTo(Obj);
            return Result;
        }
        
        public TPropertyCandidateKey(System.Type AClassInfo, TTypeKinds AFilters)
        {
            this.FClassInfo = AClassInfo;
            this.FFilters = AFilters;
        }
        
        /// <summary>
        /// Depends only on FClassInfo, so equal keys always get equal hashes. A key built with a
        /// null type throws NullReferenceException here.
        /// </summary>
        public override int GetHashCode()
        {
            int Result = 0;
            Result = this.FClassInfo.GetHashCode();
            return Result;
        }
        
        /// <summary>
        /// Equal when Obj is a TPropertyCandidateKey with the same type information, compared with
        /// object.Equals, and the same filter set. Null or any other type gives false.
        /// </summary>
        public override bool Equals(object Obj)
        {
            bool Result = Obj is TPropertyCandidateKey;
            if (Result) 
            {
                Elrevia.Vcl.Design.DesignEditors.TPropertyCandidateKey _Rec = Obj as TPropertyCandidateKey;
                Result = object.Equals(this.FClassInfo, _Rec.FClassInfo) && this.FFilters == _Rec.FFilters;
            }
            return Result;
        }

        /// <summary>
        /// Free and the members below forward to TObjectHelper. The static ones take the class
        /// reference explicitly as Self, while the rest act on this instance.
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
        /// Forces Unit's static constructor to run before this type is used.
        /// </summary>
        static TPropertyCandidateKey()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}
