/*
 * Serves as a base for editors that show part of a parent property. It uses the parent's designer,
 * property list and count instead of resolving its own.
 */
namespace Elrevia.Vcl.Design.DesignEditors
{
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
    
    public partial class TNestedProperty : TPropertyEditor
    {
        /// <summary>
        /// Takes the parent's designer, property list and count, so the nested editor reads and
        /// writes the same selected instances as its parent.
        /// </summary>
        public TNestedProperty(TPropertyEditor Parent) : 
                base(Parent.Designer, Parent.PropCount)
        {
            this.FDesigner = Parent.Designer;
            this.FPropList = Parent.FPropList;
            this.FPropCount = Parent.PropCount;
        }
        
        /// <summary>
        /// Only sets the disposed flag, once. It releases nothing and leaves the property list
        /// taken from the parent untouched.
        /// </summary>
        public override void Dispose()
        {
            if (!this.Disposed_) 
            {
                this.Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Forces Unit's static constructor to run before this type is used.
        /// </summary>
        static TNestedProperty()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}
