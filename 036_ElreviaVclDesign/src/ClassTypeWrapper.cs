/*
 * Lets interop callers ask for the name, parent and declaring unit of a wrapped class reference
 * through IInteropClass. Each explicit interface member forwards to a protected internal method of
 * the same name, which reads WrappedClass through TObjectHelper or TypInfo. The constructor only
 * stores the reference, and GetClassParent builds a new wrapper on each call, so walking up the
 * hierarchy yields a fresh object at every step.
 */
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.Interop;
using Elrevia.Vcl.Design.Units;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl.Design
{
    internal partial class ClassTypeWrapper : IInteropClass
    {
        protected internal bool ClassNameIs([In] string AClassName)
        {
            bool Result = default(bool);
            Result = TObjectHelper.ClassNameIs(WrappedClass, AClassName);
            return Result;
        }
        bool IInteropClass.ClassNameIs(string AClassName)
        {
            return ClassNameIs(AClassName);
        }
        protected internal string GetClassName()
        {
            string Result = default(string);
            Result = TObjectHelper.ClassName(WrappedClass);
            return Result;
        }
        string IInteropClass.GetClassName()
        {
            return GetClassName();
        }
        protected internal IInteropClass GetClassParent()
        {
            IInteropClass Result = default(IInteropClass);
            // A class with no parent (the root of the hierarchy) gives null rather than a wrapper
            // around null, so a caller walking upward stops at that null.
            if (TObjectHelper.ClassParent(WrappedClass) != null)
                Result = new ClassTypeWrapper(TObjectHelper.ClassParent(WrappedClass));
            else
                Result = null;
            return Result;
        }
        IInteropClass IInteropClass.GetClassParent()
        {
            return GetClassParent();
        }
        protected internal string GetUnitName()
        {
            string Result = default(string);
            TTypeData LTypeData = default(TTypeData);
            // Unit name comes from the type data of the class info; when there is no type data the
            // result is an empty string, so callers get "" rather than null.
            LTypeData = TypInfo.GetTypeData(TObjectHelper.ClassInfo(WrappedClass));
            if (LTypeData  != null)
                Result = LTypeData.UnitName();
            else
                Result = "";
            return Result;
        }
        string IInteropClass.GetUnitName()
        {
            return GetUnitName();
        }
        public ClassTypeWrapper([TAliasType(typeof(ClassReference))] ClassReference AClass)
        {
            WrappedClass = AClass;
        }
    }
}
