/*
 * Exposes a save-picture dialog action built on TCommonDialogAction. GetDialogClass returns a
 * value taken from the TSavePictureDialog type, and the Dialog property offers the base class's
 * FDialog field typed as a TSavePictureDialog. Most other members re-publish an inherited property
 * or event unchanged. They are marked Browsable so property browsers list them, and their get/set
 * pairs and event accessors forward straight to the base.
 */
namespace Elrevia.Vcl.ExtActns {
public partial class TSavePicture : Elrevia.Vcl.StdActns.TCommonDialogAction {
[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Vcl.StdActns.TCommonDialogClass))]
protected internal override Elrevia.Vcl.Dialogs.TCommonDialog.iw GetDialogClass() { return Elrevia.Vcl.ExtDlgs.TSavePictureDialog.sk.cxc; }
/// <summary>
/// Because of the as cast, the result is null when FDialog is null or holds a dialog that is not a
/// TSavePictureDialog, so callers of Dialog must allow for null.
/// </summary>
internal Elrevia.Vcl.ExtDlgs.TSavePictureDialog GetDialog() { return FDialog as Elrevia.Vcl.ExtDlgs.TSavePictureDialog; }
[System.ComponentModel.BrowsableAttribute(true)]
/*published*/public Elrevia.Vcl.ExtDlgs.TSavePictureDialog Dialog { get { return GetDialog(); } }
[System.ComponentModel.BrowsableAttribute(true)]
/*published*/public string Caption { get { return base.Caption; } set { base.Caption = value; } }
[System.ComponentModel.BrowsableAttribute(true)]
[System.ComponentModel.DefaultValueAttribute((short)(-1))]
/*published*/public bool Enabled { get { return base.Enabled; } set { base.Enabled = value; } }
[System.ComponentModel.BrowsableAttribute(true)]
[System.ComponentModel.DefaultValueAttribute(0)]
/*published*/public Elrevia.Vcl.Classes.THelpContext HelpContext { get { return base.HelpContext; } set { base.HelpContext = value; } }
[System.ComponentModel.BrowsableAttribute(true)]
/*published*/public string HelpKeyword { get { return base.HelpKeyword; } set { base.HelpKeyword = value; } }
[System.ComponentModel.DefaultValueAttribute((short)0)]
[System.ComponentModel.BrowsableAttribute(true)]
/*published*/public Elrevia.Vcl.Classes.THelpType HelpType { get { return base.HelpType; } set { base.HelpType = value; } }
[System.ComponentModel.BrowsableAttribute(true)]
/*published*/public string Hint { get { return base.Hint; } set { base.Hint = value; } }
[System.ComponentModel.DefaultValueAttribute(-1)]
[System.ComponentModel.BrowsableAttribute(true)]
[Elrevia.Vcl.ImgList.TImageIndex]
/*published*/public int ImageIndex {
	[return: Elrevia.Vcl.ImgList.TImageIndex]
	get { return base.ImageIndex; }
	[param: Elrevia.Vcl.ImgList.TImageIndex]
	set { base.ImageIndex = value; }
}
[System.ComponentModel.BrowsableAttribute(true)]
[System.ComponentModel.DefaultValueAttribute((short)0)]
/*published*/public Elrevia.Vcl.Classes.TShortCut ShortCut { get { return base.ShortCut; } set { base.ShortCut = value; } }
/*published*/public Elrevia.Vcl.ActnList.TShortCutList get_SecondaryShortCuts() { return base.SecondaryShortCuts; }
/*published*/public void set_SecondaryShortCuts(/*const*/ Elrevia.Vcl.ActnList.TShortCutList Value) { base.SecondaryShortCuts = Value; }
/*published*/public bool stored_SecondaryShortCuts() { return base.stored_SecondaryShortCuts(); }
[System.ComponentModel.BrowsableAttribute(true)]
[System.ComponentModel.DefaultValueAttribute((short)(-1))]
/*published*/public bool Visible { get { return base.Visible; } set { base.Visible = value; } }
/*published*/public Elrevia.Vcl.ActnList.THintEvent get_OnHint() { return base.get_OnHint(); }
/*published*/public void set_OnHint(/*const*/ Elrevia.Vcl.ActnList.THintEvent Value) { base.set_OnHint(Value); }
/*published*/public event Elrevia.Vcl.ActnList.THintEvent OnHint {
	add { base.OnHint += value; }
	remove { base.OnHint -= value; }
}
/*published*/public Elrevia.Vcl.Classes.TNotifyEvent get_OnUpdate() { return base.get_OnUpdate(); }
/*published*/public void set_OnUpdate(/*const*/ Elrevia.Vcl.Classes.TNotifyEvent Value) { base.set_OnUpdate(Value); }
/*published*/public Elrevia.Vcl.Classes.TNotifyEvent get_OnAccept() { return base.get_OnAccept(); }
/*published*/public void set_OnAccept(/*const*/ Elrevia.Vcl.Classes.TNotifyEvent Value) { base.set_OnAccept(Value); }
/*published*/public event Elrevia.Vcl.Classes.TNotifyEvent OnAccept {
	add { base.OnAccept += value; }
	remove { base.OnAccept -= value; }
}
/*published*/public Elrevia.Vcl.Classes.TNotifyEvent get_OnCancel() { return base.get_OnCancel(); }
/*published*/public void set_OnCancel(/*const*/ Elrevia.Vcl.Classes.TNotifyEvent Value) { base.set_OnCancel(Value); }
/*published*/public event Elrevia.Vcl.Classes.TNotifyEvent OnCancel {
	add { base.OnCancel += value; }
	remove { base.OnCancel -= value; }
}
/*public*/public TSavePicture(System.ComponentModel.Component AOwner) : base(AOwner) {
	}
}
}
