/*
 * A dialog that lists every registered database driver with its library and vendor library. On
 * create, the connection admin fills a string list with driver names. Each name then becomes a
 * list-view row, with the two library names as sub-items. The caption joins a resource string with
 * the driver registry file path. The form owns that string list from FormCreate until FormDestroy
 * frees it.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design ;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Grids;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.StdCtrls;

using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.DBConnAdmin;
using Elrevia.Vcl.SqlExpr;


namespace Elrevia.Vcl.Design.DBDrvEd
{
    public class TDriverSettingsForm : Elrevia.Vcl.Forms.TForm
    {
        private const int HELP_CONTEXT = 1;

        public TButton OKBtn;
        public TButton CancelBtn;
        public TButton HelpBtn;
        public TListView DriverList;

        /// <summary>
        /// Driver names from the connection admin; created in FormCreate and freed in FormDestroy.
        /// </summary>
        internal TStrings FDrivers;

        public void FormCreate(object Sender)
        {
            Elrevia.Vcl.ComCtrls.TListItem Item;
            int I;
            string LLibName = default, LVendorLib = default;
            Elrevia.Vcl.DBConnAdmin.IConnectionAdmin Admin = Elrevia.Vcl.DBConnAdmin.Unit.GetConnectionAdmin();
            // The window title is the loaded resource text followed directly by the registry file
            // path.
            Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.DBDrvEd.Unit), "Elrevia.Vcl.Design.DBDrvEd:SDriverFormCaption") + Elrevia.Vcl.SqlExpr.Unit.GetDriverRegistryFile(true);
            FDrivers = new Elrevia.Vcl.Classes.TStringList();
            Admin.GetDriverNames(FDrivers);
            // BeginUpdate is matched by the EndUpdate in the finally block, so the list view's
            // updating resumes even if reading a driver's libraries throws.
            DriverList.Items.BeginUpdate();
            // Copies the form's help context onto the help button.
            HelpBtn.HelpContext = HelpContext;
            try
            {
                for (I = 0; I <= FDrivers.Count - 1; I++)
                {
                    Item = DriverList.Items.Add();
                    Item.Caption = FDrivers[I];
                    // Fills both library names for the driver by reference. The same two locals
                    // are reused for every row.
                    Admin.GetDriverLibNames(FDrivers[I], ref LLibName, ref LVendorLib);
                    // Sub-item order gives the columns: library first, then vendor library.
                    Item.SubItems.Add(LLibName);
                    Item.SubItems.Add(LVendorLib);
                }
            }
			finally
            {
                DriverList.Items.EndUpdate();
            }
        }

        public void FormDestroy(object Sender)
        {
            // Frees the list made in FormCreate; the list view's items keep their own copies of
            // the captions.
            FDrivers.Free();
        }

        public void HelpBtnClick(object Sender)
        {
            {
                Elrevia.Vcl.Forms.Unit.Application.HelpCommand(HELP_CONTEXT, (int)this.HelpContext);
            }
        }
        /// <summary>
        /// Makes the static constructor of this namespace's Unit class run before the form type is
        /// first used.
        /// </summary>
        static TDriverSettingsForm()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DBDrvEd.Unit).TypeHandle);
        }
        public TDriverSettingsForm(System.ComponentModel.Component AOwner) : base(AOwner)
        { }

        public TDriverSettingsForm(System.ComponentModel.Component AOwner, [DefaultParameterValueAttribute(0)] int Dummy, [In] [DefaultParameterValueAttribute((Elrevia.Vcl.Forms.va)0)] Elrevia.Vcl.Forms.va __unnamed001) : base(AOwner, Dummy, __unnamed001)
        { }

    } //end of class TDriverSettingsForm 


} //end of package Elrevia.Vcl.Design.DBDrvEd
