/*
 * Shows a modal dialog for naming a new connection and choosing its driver, and hands the choices
 * back through ref parameters. The static constructor first forces the class constructors of the
 * units this one depends on to run, in a fixed order, and then calls __InitUnit.
 * GetNewConnectionName builds, fills, positions and shows a TNewConnectionForm, and frees it in a
 * finally block whether the dialog is confirmed, cancelled or throws.
 */
namespace Elrevia.Vcl.Design.AddConn
{
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.Buttons;
    using Elrevia.Vcl.Windows;
    using Elrevia.Vcl.SysUtils;
    using System;
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Unit 'AddConn'
    /// </summary>
    public class Unit
    {
        /// <summary>
        /// Variable 'NewConnectionForm'
        /// </summary>
        public static TNewConnectionForm NewConnectionForm = null;
        
        /// <summary>
        /// RunClassConstructor does nothing for a type whose static constructor has already run, so
        /// triggering these initializers again is harmless.
        /// </summary>
        static Unit()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Buttons.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            Elrevia.Vcl.Design.AddConn.Unit.__InitUnit();
        }
        
        /// <summary>
        /// Method 'AddConn.GetNewConnectionName'
        /// </summary>
        public static bool GetNewConnectionName([In] Elrevia.Vcl.Forms.TForm ParentForm, [In] Elrevia.Vcl.Classes.TStrings Drivers, ref string DefaultDriver, ref string Connection)
        {
            bool Result;
            TNewConnectionForm Dlg = new TNewConnectionForm(ParentForm);
            try
            {
                Dlg.DriverList.Items.Assign(Drivers);
                // The first entry of Drivers is removed from the list, so Drivers [A, B, C] shows
                // only B and C.
                Dlg.DriverList.Items.Delete(0);
                // IndexOf gives -1 when DefaultDriver is not among the remaining entries, and then
                // no driver is selected.
                Dlg.DriverList.ItemIndex = Dlg.DriverList.Items.IndexOf(DefaultDriver);
                // Places the dialog 130 units right of and 50 units below the parent form's
                // top-left corner.
                Dlg.Left = (ParentForm.Left + 130);
                Dlg.Top = (ParentForm.Top + 50);
                // Only a modal result of 1 counts as confirmation; any other result returns false
                // and leaves both ref parameters unchanged.
                Result = (Dlg.ShowModal() == 1);
                if (Result == true)
                {
                    // A confirmed dialog with an empty name also returns false, so Connection and
                    // DefaultDriver are written only when a non-empty name was entered.
                    Result = Elrevia.Delphi.Units.System.CompareStr((Dlg.ConnectionName.Text), "") != 0;
                    if (Result == true)
                    {
                        Connection = Dlg.ConnectionName.Text;
                        DefaultDriver = Dlg.DriverList.Text;
                    }
                }
            }
            finally
            {
                Dlg.Free();
            }
            return Result;
        }
        
        public static void __InitUnit()
        {
        }
    }
}
