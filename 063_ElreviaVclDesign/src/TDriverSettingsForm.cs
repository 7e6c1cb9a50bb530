/*
 * Lists every driver name from the connection admin in a list view, with its library and vendor
 * library as two sub-item columns. FormCreate builds the view once and keeps the names in
 * FDriverList, which FormDestroy frees.
 */
namespace Elrevia.Vcl.Design
{
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TUnitName("Elrevia.Vcl.Design.DBDrvEd")]
    public partial class TDriverSettingsForm : TForm
    {
        // Fields
        public TButton OKBtn;
        public TButton CancelBtn;
        public TButton HelpBtn;
        public TListView DriverList;
        /// <summary>
        /// String list owned by the form: created in FormCreate and freed in FormDestroy.
        /// </summary>
        internal TStrings FDriverList;
        // Methods
        static TDriverSettingsForm()
        {
            // Runs the DBDrvEd unit's static initializer so its resource strings are ready before
            // a form is created.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DBDrvEd).TypeHandle);
        }

        public TDriverSettingsForm(Component AOwner) : base(AOwner)
        {
        }

        [TIdentifier("CreateNew")]
        public TDriverSettingsForm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(TCustomForm.__nc1b43b36df09f0bf0e0612b5))] TCustomForm.__nc1b43b36df09f0bf0e0612b5 Reserved) : base(AOwner, Dummy, Reserved)
        {
        }

        public void FormCreate(object Sender)
        {
            TListItem item;
            string LibraryName = default(string);
            string VendorLib = default(string);
            IConnectionAdmin connectionAdmin = Elrevia.Vcl.Units.DBConnAdmin.GetConnectionAdmin();
            this.Caption = Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.DBDrvEd), "Elrevia.Vcl.Design.DBDrvEd:SDriverFormCaption") + Elrevia.Vcl.Units.SqlExpr.GetDriverRegistryFile(true);
            this.FDriverList = new TStringList();
            connectionAdmin.GetDriverNames(this.FDriverList);
            // Updates are suspended before the try, so the EndUpdate in finally pairs with this
            // call even if a driver lookup throws.
            this.DriverList.Items.BeginUpdate();
            this.HelpBtn.HelpContext = this.HelpContext;
            try
            {
                int count = this.FDriverList.Count;
                for (int index = 0; index < count; index++)
                {
                    item = this.DriverList.Items.Add();
                    item.Caption = this.FDriverList.get_Strings(index);
                    // LibraryName and VendorLib are passed by reference and reused on every
                    // iteration; the library column is added before the vendor library.
                    connectionAdmin.GetDriverLibNames(this.FDriverList.get_Strings(index), ref LibraryName, ref VendorLib);
                    item.SubItems.Add(LibraryName);
                    item.SubItems.Add(VendorLib);
                }
            }
            finally
            {
                this.DriverList.Items.EndUpdate();
            }
        }

        public void FormDestroy(object Sender)
        {
            this.FDriverList.Free();
        }

        public void HelpBtnClick(object Sender)
        {
            Elrevia.Vcl.Units.Forms.Application.HelpCommand(1, this.HelpContext);
        }
    }
}
