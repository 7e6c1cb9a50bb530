/*
 * Adds strings to a combo box by sending text messages to its window handle. A negative index
 * returned by the control becomes an EOutOfResources carrying the SInsertLineError resource text.
 */
namespace Elrevia.Vcl.StdCtrls {
public class TCustomComboBoxStringsClass : Elrevia.Delphi.TAliasTypeBase {
    public TCustomComboBoxStringsClass() {
    }
    public System.Type GetOriginalType() => typeof(TCustomComboBoxStrings.lv);
}
internal partial class TComboBoxStrings : TCustomComboBoxStrings {
    /// <summary>
    /// A null S is sent as an empty string. The non-negative index the control returns is passed
    /// back to the caller.
    /// </summary>
    public override int Add([System.Runtime.InteropServices.In] string S) {
        int index; if ((object)S != null) index = Elrevia.Vcl.Messages.Unit.SendTextMessage(ComboBox.Handle, 323, 0, S); else index = Elrevia.Vcl.Messages.Unit.SendTextMessage(ComboBox.Handle, 323, 0, "");
        if (index < 0) throw new Elrevia.Vcl.Classes.EOutOfResources(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SInsertLineError")); return index;
    }
    /// <summary>
    /// Index goes as the message's third argument. Unlike Add, the resulting index is checked but
    /// not returned.
    /// </summary>
    public override void Insert(int Index, [System.Runtime.InteropServices.In] string S) {
        int index; if ((object)S != null) index = Elrevia.Vcl.Messages.Unit.SendTextMessage(ComboBox.Handle, 330, Index, S); else index = Elrevia.Vcl.Messages.Unit.SendTextMessage(ComboBox.Handle, 330, Index, "");
        if (index < 0) throw new Elrevia.Vcl.Classes.EOutOfResources(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SInsertLineError"));
    }
    static TComboBoxStrings() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    public TComboBoxStrings() {
    }
}
}
