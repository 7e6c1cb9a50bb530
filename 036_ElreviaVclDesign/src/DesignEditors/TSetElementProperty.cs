/*
 * Edits one element of a set-typed property as a Boolean sub-entry. The element is shown by name,
 * and its value reflects whether the element's bit is set in the parent's ordinal value. FMask
 * selects that bit. GetValue and SetValue read or change only that bit, and AllEqual compares only
 * it across the selection. The designer and property list come from the parent through
 * TNestedProperty.
 */
namespace Elrevia.Vcl.Design.DesignEditors
{
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Resources;
    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.TypInfo;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.ActnList;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.ComCtrls;
    using Elrevia.Vcl.ExtCtrls;
    using Elrevia.Vcl.Buttons;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.ImgList;
    
    public partial class TSetElementProperty : TNestedProperty
    {
        /// <summary>
        /// Element index, used to look up the element's name.
        /// </summary>
        internal int FElement;
        
        /// <summary>
        /// Single-bit mask; for example, ABit 3 gives 8.
        /// </summary>
        internal int FMask;
        
        protected internal TSetElementProperty(TPropertyEditor Parent, int AElement, int ABit) : 
                base(Parent)
        {
            this.FElement = AElement;
            // Bits 0 to 31 give distinct masks. C# uses only the low five bits of the shift count,
            // so ABit 32 gives the same mask as ABit 0.
            this.FMask = 1 << ABit;
        }
        
        protected internal int Element
        {
            get
            {
                return this.FElement;
            }
        }
        
        protected internal override bool GetIsDefault()
        {
            return base.GetIsDefault();
        }
        
        /// <summary>
        /// Selections agree when each has this bit in the same state, whatever their other bits.
        /// Values 5 and 7 agree for mask 4 but not for mask 2.
        /// </summary>
        public override bool AllEqual()
        {
            int V = 0;
            bool SetBit = false;
            if (this.PropCount > 1) 
            {
                V = this.GetOrdValue();
                SetBit = (this.FMask & V) != 0;
                for (int I = 1; I < this.PropCount; I++)
                {
                    V = this.GetOrdValueAt(I);
                    if (((this.FMask & V) != 0) != SetBit) 
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        
        /// <summary>
        /// Only the first selected property's writability is checked. If it is a PropertyInfo that
        /// cannot be written, both read-only flags are added.
        /// </summary>
        public override Elrevia.Vcl.Design.DesignIntf.TPropertyAttributes GetAttributes()
        {
            Elrevia.Vcl.Design.DesignIntf.TPropertyAttributes Result = Elrevia.Vcl.Design.DesignIntf.TPropertyAttributes.paValueList | Elrevia.Vcl.Design.DesignIntf.TPropertyAttributes.paMultiSelect | Elrevia.Vcl.Design.DesignIntf.TPropertyAttributes.paSortList;
            if (this.FPropList[0].PropInfo is PropertyInfo && !Elrevia.Vcl.TypInfo.Unit.CanWrite(this.FPropList[0].PropInfo)) 
            {
                Result |= Elrevia.Vcl.Design.DesignIntf.TPropertyAttributes.paReadOnly | Elrevia.Vcl.Design.DesignIntf.TPropertyAttributes.paDisplayReadOnly;
            }
            return Result;
        }
        
        public override string GetName()
        {
            string Result = null;
            // Looks up the name of element FElement in the set's component type.
            Result = Elrevia.Vcl.TypInfo.Unit.GetSetElementName(Elrevia.Vcl.TypInfo.Unit.GetTypeData(this.GetPropType()).CompType(), this.FElement);
            return Result;
        }
        
        public override string GetValue()
        {
            string Result = null;
            // Picks BooleanIdents[1] when the bit is set and BooleanIdents[0] otherwise.
            Result = Elrevia.Vcl.TypInfo.Unit.BooleanIdents[(this.FMask & this.GetOrdValue()) > 0 ? 1 : 0];
            return Result;
        }
        
        /// <summary>
        /// Offers exactly the two Boolean identifiers, the false one first.
        /// </summary>
        public override void GetValues(Elrevia.Vcl.Classes.TGetStrProc Proc)
        {
            Proc(Elrevia.Vcl.TypInfo.Unit.BooleanIdents[0]);
            Proc(Elrevia.Vcl.TypInfo.Unit.BooleanIdents[1]);
        }
        
        /// <summary>
        /// Compares Value with BooleanIdents[1] ignoring case; any other text, including an empty
        /// string, clears the bit. Starting from the current value keeps the other elements intact:
        /// with V 5 and mask 2, setting gives 7, and with mask 4, clearing gives 1.
        /// </summary>
        public override void SetValue(string Value)
        {
            int V = this.GetOrdValue();
            if (Elrevia.Vcl.Units.SysUtils.SameText(Value, Elrevia.Vcl.TypInfo.Unit.BooleanIdents[1])) 
            {
                V |= this.FMask;
            }
            else 
            {
                V &= ~(this.FMask);
            }
            this.SetOrdValue(V);
        }
        
        static TSetElementProperty()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}
