/*
 * Shows an object-valued property as a read-only entry in the designer that can be expanded.
 * GetAttributes marks it as having sub-properties. GetProperties gathers the assigned object
 * values from the selected instances and hands them, with a fixed type-kind filter, to the
 * unit-level GetComponentProperties, which reports their properties through the caller's callback.
 * GetValue shows only the property type's name in parentheses.
 */
namespace Elrevia.Vcl.Design.DesignEditors
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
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
    
    public partial class TClassProperty : Elrevia.Vcl.Design.DesignEditors.TPropertyEditor
    {
        /// <summary>
        /// The flags mark the entry as expandable, usable while several components are selected,
        /// and not editable as text.
        /// </summary>
        public override Elrevia.Vcl.Design.DesignIntf.TPropertyAttributes GetAttributes()
        {
            Elrevia.Vcl.Design.DesignIntf.TPropertyAttributes Result = Elrevia.Vcl.Design.DesignIntf.TPropertyAttributes.paSubProperties | Elrevia.Vcl.Design.DesignIntf.TPropertyAttributes.paMultiSelect | Elrevia.Vcl.Design.DesignIntf.TPropertyAttributes.paReadOnly;
            return Result;
        }
        
        public override void GetProperties(Elrevia.Vcl.Design.DesignIntf.TGetPropProc Proc)
        {
            // Collects the current object value of each selected instance. Null values are
            // skipped, so an instance whose property is unassigned adds nothing.
            Elrevia.Vcl.Design.DesignIntf.IDesignerSelections Instances = new Elrevia.Vcl.Design.DesignIntf.TDesignerSelections() as Elrevia.Vcl.Design.DesignIntf.IDesignerSelections;
            for (int I = 0; I < this.PropCount; I++)
            {
                object O = this.GetObjValueAt(I);
                if (O != null) 
                {
                    Instances.Add(O as MarshalByRefObject);
                }
            }
            // If no selected instance has an assigned object, Proc is never called and no
            // sub-properties appear.
            if (Instances.Count > 0) 
            {
                // The filter value is passed through unchanged, along with this editor's designer
                // and the caller's callback.
                Unit.GetComponentProperties(Instances, (Elrevia.Vcl.TypInfo.TTypeKinds)261886, this.Designer, Proc, null);
            }
        }
        
        public override string GetValue()
        {
            string Result = null;
            // For a property type named TFont the result is "(TFont)". FmtStr writes it into
            // Result through the ref parameter.
            string Format = "(%s)";
            object[] Args = new object[1]{this.GetPropType().Name};
            Elrevia.Vcl.Units.SysUtils.FmtStr(ref Result, Format, Args);
            return Result;
        }
        
        /// <summary>
        /// Forces the Unit class's static constructor to run before this type is first used, so
        /// anything it initialises is ready.
        /// </summary>
        static TClassProperty()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
        
        public TClassProperty(Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner, int APropCount) : 
                base(ADesigner, APropCount)
        {
        }
    }
}
