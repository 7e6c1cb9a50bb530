/*
 * A dialog form for a new connection, with a driver combo box, a connection name edit, labels and
 * OK, Cancel and Help buttons. The only behaviour here is the help button, which passes the form's
 * HelpContext to the application's help system.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design ;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Grids;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.StdCtrls;

using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Buttons;
using Elrevia.Vcl.DBConnAdmin;
using Elrevia.Vcl.SysUtils;


namespace Elrevia.Vcl.Design.AddConn
{
    public class TNewConnectionForm : Elrevia.Vcl.Forms.TForm
	{
        private const int HELP_CONTEXT = 1;

        public TButton HelpBtn;
        public TButton OKBtn;
        public TButton CancelBtn;
        public TGroupBox AliasBox;
        public TComboBox DriverList;
        public TEdit ConnectionName;
        public TLabel DriverLabel;
        public TLabel ConnectionNameLabel;
		
		public void HelpBtnClick(object Sender) 
        { 
            {
                // HelpCommand receives HELP_CONTEXT as the command and the form's own HelpContext
                // as its data.
                Elrevia.Vcl.Forms.Unit.Application.HelpCommand(HELP_CONTEXT, (int)this.HelpContext);
            }
        }
		static TNewConnectionForm()
        {
            // Makes the static constructor of this namespace's Unit class run before the form type
            // is first used.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.AddConn.Unit).TypeHandle);
        }
        public TNewConnectionForm(System.ComponentModel.Component AOwner) : base(AOwner)
		{}

        /// <summary>
        /// Passes Dummy and the va argument to TForm unchanged; both default to zero.
        /// </summary>
        public TNewConnectionForm(System.ComponentModel.Component AOwner, [DefaultParameterValueAttribute(0)] int Dummy, [In] [DefaultParameterValueAttribute((Elrevia.Vcl.Forms.va)0)] Elrevia.Vcl.Forms.va __unnamed001) : base(AOwner, Dummy, __unnamed001)
		{}

    } //end of class TNewConnectionForm 


} //end of package Elrevia.Vcl.Design.AddConn
