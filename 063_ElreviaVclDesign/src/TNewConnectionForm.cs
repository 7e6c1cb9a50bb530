/*
 * Declares the add-connection dialog: a driver combo box and a connection-name edit inside a group
 * box, with OK, Cancel and Help buttons. Its only handler opens help for the form's HelpContext,
 * and the static constructor runs the AddConn unit's initializer before the form is used.
 */
namespace Elrevia.Vcl.Design
{
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TUnitName("Elrevia.Vcl.Design.AddConn")]
    public partial class TNewConnectionForm : TForm
    {
        // Fields
        public TButton HelpBtn;
        public TButton OKBtn;
        public TButton CancelBtn;
        public TGroupBox AliasBox;
        public TComboBox DriverList;
        public TEdit ConnectionName;
        public TLabel DriverLabel;
        public TLabel ConnectionNameLabel;
        // Methods
        static TNewConnectionForm()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.AddConn).TypeHandle);
        }

        public TNewConnectionForm(Component AOwner) : base(AOwner)
        {
        }

        [TIdentifier("CreateNew")]
        public TNewConnectionForm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(TCustomForm.__nc1b43b36df09f0bf0e0612b5))] TCustomForm.__nc1b43b36df09f0bf0e0612b5 Reserved) : base(AOwner, Dummy, Reserved)
        {
        }

        public void HelpBtnClick(object Sender)
        {
            Elrevia.Vcl.Units.Forms.Application.HelpCommand(1, this.HelpContext);
        }
    }
}
