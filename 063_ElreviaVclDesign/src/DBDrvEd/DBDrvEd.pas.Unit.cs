/*
 * Opens the driver settings dialog modally over a given form and frees it afterwards, once the
 * units this one depends on have been statically initialized. The static constructor runs those
 * class constructors in a fixed order and then calls __InitUnit. EditDriverSettings passes the
 * parent form to the dialog's constructor, places the dialog relative to the parent and shows it.
 */
namespace Elrevia.Vcl.Design.DBDrvEd
{
    using Elrevia.Delphi;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Dialogs;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.ComCtrls;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.Windows;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.DBConnAdmin;
    using Elrevia.Vcl.SqlExpr;
    using System.Runtime;
    using System.Runtime.CompilerServices;


    public class Unit
    {
        /// <summary>
        /// The value is a key built from the namespace, a colon and the identifier, not the caption
        /// text itself.
        /// </summary>
        [TResourceKeyString()]
        public const string SDriverFormCaption = "Elrevia.Vcl.Design.DBDrvEd:SDriverFormCaption";
        public static TDriverSettingsForm DriverSettingsForm = null;
        static Unit()
        {
            // RunClassConstructor runs a type's static constructor at most once, so these calls
            // only make sure each dependency is initialized, in this order, before __InitUnit
            // runs.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Dialogs.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.DBConnAdmin.Unit).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.SqlExpr.Unit).TypeHandle);
            Elrevia.Vcl.Design.DBDrvEd.Unit.__InitUnit();
        }
        
        /// <summary>
        /// ParentForm must be non-null, since its Left and Top are read, and a parent at (200, 100)
        /// puts the dialog at (330, 150). The constructor runs before try, so if it throws there is
        /// nothing to free.
        /// </summary>
        public static void EditDriverSettings(Elrevia.Vcl.Forms.TForm ParentForm)
        {
            // The dialog is freed in the finally block even if ShowModal throws.
            TDriverSettingsForm Dlg = new TDriverSettingsForm(ParentForm);
            try
            {
                // Same 130 by 50 pixel offset from the parent form's top-left corner as the
                // new-connection dialog.
                Dlg.Left = (ParentForm.Left + 130);
                Dlg.Top = (ParentForm.Top + 50);
                // The modal result is ignored; this dialog returns nothing to the caller.
                Dlg.ShowModal();
            }
            finally
            {
                Dlg.Free();
            }
        }
        
        /// <summary>
        /// Called once, last, from the static constructor, and its body is empty, so the unit needs
        /// no setup beyond its dependencies.
        /// </summary>
        public static void __InitUnit()
        {
        }
    }
}
