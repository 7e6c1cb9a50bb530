/*
 * Edits an event property whose value is a method pointer, letting the designer name, create,
 * rename and open handler methods. GetValue asks the designer for the current method's name, and
 * GetValues lists methods through the designer. SetValue chooses between renaming the existing
 * handler in place and passing the name to CreateMethod. When no name is set, Edit builds a
 * default one with GetFormMethodName and GetTrimmedEventName. AllNamed guards both Edit and
 * SetValue. After a new method is created for a single selected component, DoChainNotify passes
 * that component's previous handler to the designer's ChainCall.
 */
namespace Elrevia.Vcl.Design.DesignEditors
{
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Resources;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl;
    using Elrevia.Vcl.TypInfo;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.ActnList;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.ComCtrls;
    using Elrevia.Vcl.ExtCtrls;
    using Elrevia.Vcl.Buttons;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.ImgList;
    using Elrevia.Vcl.Design.DesignIntf;
    
    public partial class TMethodProperty : Elrevia.Vcl.Design.DesignEditors.TPropertyEditor, Elrevia.Vcl.Design.DesignIntf.IMethodProperty
    {
        /// <summary>
        /// Returns false as soon as one selected component has a null or empty name path. With
        /// nothing selected it returns true.
        /// </summary>
        public virtual bool AllNamed()
        {
            bool Result = true;
            for (int I = 0; I < this.PropCount; I++)
            {
                if (string.IsNullOrEmpty(Elrevia.Vcl.Classes.TPersistentHelper.GetNamePath(this.GetComponent(I))))
                {
                    Result = false;
                    break;
                }
            }
            return Result;
        }
        
        /// <summary>
        /// Compares only the method values, each against the first with object.Equals. With zero or
        /// one selected component the result is true.
        /// </summary>
        public override bool AllEqual()
        {
            if (this.PropCount > 1) 
            {
                Elrevia.Delphi.TMethod FirstValue = this.GetMethodValue();
                for (int I = 1; I < this.PropCount; I++)
                {
                    if (!object.Equals(this.GetMethodValueAt(I), FirstValue)) 
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        
        /// <summary>
        /// Opens the handler's code, first naming it when it has no name or when the current method
        /// comes from an ancestor. Throws EPropertyError if any selected component is unnamed or no
        /// name can be built.
        /// </summary>
        public override void Edit()
        {
            string S = null;
            Elrevia.Vcl.Design.DesignIntf.IDesigner CurDesigner = this.Designer;
            if (!this.AllNamed()) 
            {
                throw new Elrevia.Vcl.TypInfo.EPropertyError(Elrevia.Vcl.Design.DesignConst.Unit.SCannotCreateName);
            }
            S = this.GetValue();
            // An inherited method is sent through SetValue even when it already has a name. The
            // rename branch there is skipped for ancestor methods, so the name reaches
            // CreateMethod.
            if (string.IsNullOrEmpty(S) || CurDesigner.MethodFromAncestor(this.GetMethodValue())) 
            {
                if (string.IsNullOrEmpty(S)) 
                {
                    S = this.GetFormMethodName();
                }
                if (string.IsNullOrEmpty(S)) 
                {
                    throw new Elrevia.Vcl.TypInfo.EPropertyError(Elrevia.Vcl.Design.DesignConst.Unit.SCannotCreateName);
                }
                this.SetValue(S);
            }
            // S holds either the existing name or the one just assigned.
            CurDesigner.ShowMethod(S);
        }
        
        public override Elrevia.Vcl.Design.DesignIntf.TPropertyAttributes GetAttributes()
        {
            Elrevia.Vcl.Design.DesignIntf.TPropertyAttributes Result = Elrevia.Vcl.Design.DesignIntf.TPropertyAttributes.paValueList | Elrevia.Vcl.Design.DesignIntf.TPropertyAttributes.paMultiSelect | Elrevia.Vcl.Design.DesignIntf.TPropertyAttributes.paSortList | Elrevia.Vcl.Design.DesignIntf.TPropertyAttributes.paRevertable;
            return Result;
        }
        
        /// <summary>
        /// Limits typed handler names to 63 characters.
        /// </summary>
        public override int GetEditLimit()
        {
            return 63;
        }
        
        public override string GetValue()
        {
            string Result = null;
            Result = this.Designer.GetMethodName(this.GetMethodValue());
            return Result;
        }
        
        /// <summary>
        /// The cast requires the designer to implement IDesigner60; if it does not, the cast throws
        /// InvalidCastException. The event type's type data is passed along with the callback.
        /// </summary>
        public override void GetValues(Elrevia.Vcl.Classes.TGetStrProc Proc)
        {
            ((Elrevia.Vcl.Design.DesignIntf.IDesigner60)this.Designer).GetMethods(Elrevia.Vcl.TypInfo.Unit.GetTypeData(this.GetPropType()), Proc);
        }
        
        /// <summary>
        /// Assigns the handler named AValue. The method is renamed in place and nothing else
        /// happens only when all of these hold: the old and new names are non-empty, the new name
        /// equals the old one ignoring case or is not yet used, and the old method is not
        /// inherited. For example, "Button1Click" becomes "OkClick" when no "OkClick" exists. In
        /// every other case the name goes to CreateMethod and the result is stored.
        /// </summary>
        public override void SetValue(string AValue)
        {
            // Frame carries the designer into DoChainNotify by reference.
            TMethodProperty._DsgnFrmRec Frame;
            Frame.CurDesigner = this.Designer;
            if (!this.AllNamed()) 
            {
                throw new Elrevia.Vcl.TypInfo.EPropertyError(Elrevia.Vcl.Design.DesignConst.Unit.SCannotCreateName);
            }
            string OldMethodName = this.GetValue();
            bool OldMethodExists = !string.IsNullOrEmpty(OldMethodName) && !string.IsNullOrEmpty(AValue);
            if (OldMethodExists) 
            {
                if (Elrevia.Vcl.Units.SysUtils.SameText(OldMethodName, AValue) || !Frame.CurDesigner.MethodExists(AValue)) 
                {
                    if (!Frame.CurDesigner.MethodFromAncestor(this.GetMethodValue())) 
                    {
                        Frame.CurDesigner.RenameMethod(OldMethodName, AValue);
                        return;
                    }
                }
            }
            // Decided before CreateMethod runs, from whether the name existed beforehand. An empty
            // name never counts as a new method.
            bool DoCreateMethod = !string.IsNullOrEmpty(AValue) && !Frame.CurDesigner.MethodExists(AValue);
            // Saved before SetMethodValue replaces it, so DoChainNotify still sees the previous
            // handler.
            Elrevia.Delphi.TMethod OldProcedure = this.GetMethodValue();
            this.SetMethodValue(((Elrevia.Vcl.Design.DesignIntf.IDesigner60)Frame.CurDesigner).CreateMethod(AValue, Elrevia.Vcl.TypInfo.Unit.GetTypeData(this.GetPropType())));
            if (DoCreateMethod) 
            {
                // Chaining is considered only for a single selected component whose old handler
                // had both Data and Code set.
                if (this.PropCount == 1) 
                {
                    if ((object)OldProcedure.Data != null && (object)OldProcedure.Code != null) 
                    {
                        TMethodProperty.DoChainNotify(ref Frame, this, AValue, OldProcedure);
                    }
                }
                // Only a newly created method is opened. Binding to a name that already existed
                // does not show code.
                Frame.CurDesigner.ShowMethod(AValue);
            }
        }
        
        /// <summary>
        /// Builds a default handler name from the first selected component and the event name. For
        /// the root, the class name loses a leading 'T', so "TForm1" with OnClick gives
        /// "Form1Click". For any other component, every '-', '.', '&gt;', '[' and ']' is removed
        /// from the object name, so "Items[0]" with OnClick gives "Items0Click". Throws
        /// EPropertyError if the base name ends up empty.
        /// </summary>
        public virtual string GetFormMethodName()
        {
            string Result = null;
            int I = 0;
            if (object.Equals(this.GetComponent(0), this.Designer.Root)) {
                Result = this.Designer.GetRootClassName();
                if (!string.IsNullOrEmpty(Result) && Result[0] == 'T') {
                    Result = Result.Remove(0, 1);
                }
            }
            else {
                Result = this.Designer.GetObjectName(this.GetComponent(0));
                I = ( (Result == null) ? 0 : Result.Length);
                // Walks from the last character backwards, so removing a character never shifts
                // one that still has to be checked.
                if (I >= 1) {
                    do  {
                        char C = Result[I - 1];
                        // Of the characters from '-' upward, only '-' and '.' (both below '/') and
                        // '>', '[' and ']' are removed.
                        if (C >= 45) 
                        {
                            if (C < 47 || C == '>' || C == '[' || C == ']') 
                            {
                                Result = Result.Remove(I - 1, 1);
                            }
                        }
                        --I;
                    } while (I != 0);
                }
            }
            if (string.IsNullOrEmpty(Result)) 
            {
                throw new Elrevia.Vcl.TypInfo.EPropertyError(Elrevia.Vcl.Design.DesignConst.Unit.SCannotCreateName);
            }
            Result += this.GetTrimmedEventName();
            return Result;
        }
        
        /// <summary>
        /// Removes a leading "On" in any letter case when the event name has at least two
        /// characters. "OnClick" gives "Click", "onchange" gives "change", "On" gives an empty
        /// string, and "Click" stays unchanged.
        /// </summary>
        public string GetTrimmedEventName()
        {
            string Result = this.GetName();
            if (Result != null && Result.Length >= 2) {
                char ch0 = Result[0];
                if (ch0 == 'O' || ch0 == 'o') {
                    char ch1 = Result[1];
                    if (ch1 == 'N' || ch1 == 'n') {
                        Result = Result.Remove(0, 2);
                    }
                }
            }
            return Result;
        }
        
        static TMethodProperty()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        
        public TMethodProperty(Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner, int APropCount) : 
                base(ADesigner, APropCount)
        {
        }
        
        /// <summary>
        /// Holds the designer captured by SetValue so DoChainNotify can reach it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct _DsgnFrmRec
        {
            public Elrevia.Vcl.Design.DesignIntf.IDesigner CurDesigner;
        }
        
        /// <summary>
        /// Calls the designer's ChainCall only when all of these hold: the first selected component
        /// is a named Component, the old handler's Data is a Component other than the designer's
        /// root, and that component's class resolves a name for the old handler's Code. If any
        /// check fails, the call is skipped without notice.
        /// </summary>
        private static void DoChainNotify(ref Elrevia.Vcl.Design.DesignEditors.TMethodProperty._DsgnFrmRec Frame, Elrevia.Vcl.Design.DesignEditors.TMethodProperty Editor, string NewMethodName, Elrevia.Delphi.TMethod OldProcedure)
        {
            MarshalByRefObject Instance = Editor.GetComponent(0);
            if (Instance is System.ComponentModel.Component) {
                System.ComponentModel.Component Comp = Instance as System.ComponentModel.Component;
                if (!string.IsNullOrEmpty(Elrevia.Vcl.Classes.TComponentHelper.get_Name(Comp))) {
                    if (!object.Equals(OldProcedure.Data, Frame.CurDesigner.Root) && OldProcedure.Data is System.ComponentModel.Component) {
                        System.ComponentModel.Component OldComp = OldProcedure.Data as System.ComponentModel.Component;
                        string OldMethodName = Elrevia.Delphi.TObjectHelper.MethodName(Elrevia.Delphi.TObjectHelper.ClassType(OldComp), OldProcedure.Code);
                        if (!string.IsNullOrEmpty(OldMethodName)) {
                            ((Elrevia.Vcl.Design.DesignIntf.IDesigner60)Frame.CurDesigner).ChainCall(NewMethodName, Elrevia.Vcl.Classes.TComponentHelper.get_Name(OldComp), OldMethodName, Elrevia.Vcl.TypInfo.Unit.GetTypeData(Editor.GetPropType()));
                        }
                    }
                }
            }
        }
    }
}
