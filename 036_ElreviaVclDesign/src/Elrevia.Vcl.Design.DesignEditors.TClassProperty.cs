/*
 * Provides a designer property editor for object-valued properties. It reports the property as
 * read-only but expandable across a multi-selection, and shows the value as the property type's
 * name in parentheses. GetProperties gathers the non-null object values from all selected
 * instances into one selection list. It then passes that list, a type-kind mask, the designer and
 * the caller's callback to DesignEditors.GetComponentProperties, which supplies the nested
 * entries.
 */
namespace Elrevia.Vcl.Design
{
    using System;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Design.Units;
    using Elrevia.Vcl.Units;

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.DesignEditors")]
    public class TClassProperty : Elrevia.Vcl.Design.TPropertyEditor
    {
        /// <remarks>
        ///   <para>Original signature is <c>function GetAttributes: TPropertyAttributes; override;</c></para>
        /// </remarks>
        public override Elrevia.Vcl.TPropertyAttributes GetAttributes()
        {
            // paSubProperties lets the value expand into nested entries, while paReadOnly keeps
            // the reference itself from being edited as text.
            Elrevia.Vcl.TPropertyAttributes Result = Elrevia.Vcl.TPropertyAttributes.paSubProperties | Elrevia.Vcl.TPropertyAttributes.paMultiSelect | Elrevia.Vcl.TPropertyAttributes.paReadOnly;
            return Result;
        }

        /// <remarks>
        ///   <para>Original signature is <c>procedure GetProperties(Proc: TGetPropProc); override;</c></para>
        /// </remarks>
        public override void GetProperties(Elrevia.Vcl.Design.TGetPropProc Proc)
        {
            object Obj;
            int I;
            int iLast;
            Elrevia.Vcl.Design.IDesignerSelections List = new TDesignerSelections();
            {
                I = 0;
                // Indexes run from 0 to PropCount - 1. When PropCount is 0 the guard skips the
                // loop, and the increment below turns iLast into an exclusive bound for the
                // do-while.
                iLast = PropCount - 1;
                if (iLast >= I)
                {
                    ++iLast;
                    do
                    {
                        Obj = GetObjValueAt(I);
                        // Null references are skipped, so a selection where some instances hold no
                        // object still expands the others.
                        if (Obj != null)
                        {
                            List.Add(Obj as System.MarshalByRefObject);
                        }
                        ++I;
                    }
                    while (I != iLast);
                }
            }
            // If every value was null, nothing is enumerated and the callback is never called.
            if (List.Count > 0)
            {
                Elrevia.Vcl.Design.Units.DesignEditors.GetComponentProperties(List, ( Elrevia.Vcl.Design.TTypeKinds.tkInteger 
                            | Elrevia.Vcl.Design.TTypeKinds.tkChar 
                            | Elrevia.Vcl.Design.TTypeKinds.tkEnumeration 
                            | Elrevia.Vcl.Design.TTypeKinds.tkFloat 
                            | Elrevia.Vcl.Design.TTypeKinds.tkString 
                            | Elrevia.Vcl.Design.TTypeKinds.tkSet 
                            | Elrevia.Vcl.Design.TTypeKinds.tkClass 
                            | Elrevia.Vcl.Design.TTypeKinds.tkWChar 
                            | Elrevia.Vcl.Design.TTypeKinds.tkLString 
                            | Elrevia.Vcl.Design.TTypeKinds.tkWString 
                            | Elrevia.Vcl.Design.TTypeKinds.tkVariant 
                            | Elrevia.Vcl.Design.TTypeKinds.tkArray 
                            | Elrevia.Vcl.Design.TTypeKinds.tkRecord 
                            | Elrevia.Vcl.Design.TTypeKinds.tkInterface 
                            | Elrevia.Vcl.Design.TTypeKinds.tkInt64 
                            | Elrevia.Vcl.Design.TTypeKinds.tkDynArray), Designer, Proc, null);
            }
        }

        /// <remarks>
        ///   <para>Original signature is <c>function GetValue: String; override;</c></para>
        /// </remarks>
        public override string GetValue()
        {
            string Result = default(string);
            // For a property whose type is named TFont this yields (TFont).
            Elrevia.Vcl.Units.SysUtils.FmtStr(ref Result, "(%s)", new object[]{GetPropType().Name});
            return Result;
        }

        /// <remarks>
        ///   <para>Original signature is <c>constructor Create(const ADesigner: IDesigner; APropCount: Integer)</c></para>
        /// </remarks>
        public TClassProperty(IDesigner ADesigner, int APropCount) : 
                base(ADesigner, APropCount)
        {
        }

        static TClassProperty()
        {
            // Forces the DesignEditors unit class constructor to run before this type is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignEditors).TypeHandle);
        }
    }
}
