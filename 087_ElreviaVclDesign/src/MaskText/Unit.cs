/*
 * Shows a modal form where a value can be tried against an edit mask, and returns the edited text
 * only when the form is accepted. EditMaskText creates the form, loads the mask and the text into
 * its test edit, runs it and frees it. The static constructor first makes the listed units
 * initialize.
 */
namespace Elrevia.Vcl.Design.MaskText
{
    using Elrevia.Delphi;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Buttons;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.Mask;
    using System.ComponentModel;
    public class Unit
    {
        /// <summary>
        /// EditMaskText never assigns this field, because its local variable of the same name
        /// shadows it.
        /// </summary>
        public static TMaskTextForm MaskTextForm;
        /// <summary>
        /// Returns true only when ShowModal yields 1. MaskText is overwritten only in that case;
        /// otherwise it keeps the caller's value.
        /// </summary>
        public static bool EditMaskText([System.Runtime.InteropServices.In] string Mask, ref string MaskText)
        {
            TMaskTextForm MaskTextForm;
            bool EditMaskText = default(bool);
            MaskTextForm = new TMaskTextForm(((Component)(Elrevia.Vcl.Forms.Unit.Application)));
            try {
                // The mask is assigned before the text, so the mask is already in force when the
                // text is set.
                MaskTextForm.TestEdit.EditMask = Mask;
                MaskTextForm.TestEdit.Text = MaskText;
                MaskTextForm.TestEdit.SelectAll();
                // When the mask is null or empty, the caption keeps the text it already shows.
                if (!string.IsNullOrEmpty(Mask)) {
                    MaskTextForm.EditMask.Caption = Mask;
                }
                EditMaskText = (MaskTextForm.ShowModal() == 1);
                if (EditMaskText) {
                    MaskText = MaskTextForm.TestEdit.Text;
                }
            }
            finally {
                // Runs even if ShowModal or a setter throws, so the form does not outlive the
                // call.
                MaskTextForm.Free();
            }
            return EditMaskText;
        }
        /// <summary>
        /// Makes each listed unit's static constructor run in this order before this class is used.
        /// The call to init, whose body is empty, comes last.
        /// </summary>
        static Unit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Buttons.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignIntf.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignEditors.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Mask.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.LibHelp.Unit).TypeHandle);
            MaskText.Unit.init();
        }
        public static void init()
        {
        }
    }
}
