namespace Elrevia.Vcl.Classes
{
/// <summary>
/// Types of the Classes unit that its files name and none declares: the element enums of the
/// sets (their bit positions, named by the sets' TSetElementType attributes) and TGetClass.
/// </summary>
public enum TComponentStateElement : byte
{
  csLoading, csReading, csWriting, csDestroying, csDesigning, csAncestor, csUpdating, csFixups,
  csFreeNotification, csInline, csDesignInstance, csNotificationSent
}

public enum TComponentStyleElement : byte
{
  csInheritable, csCheckPropAvail, csSubComponent, csTransient
}

public enum TShiftStateElement : byte
{
  ssShift, ssAlt, ssCtrl, ssLeft, ssRight, ssMiddle, ssDouble, ssTouch, ssPen
}

public enum TStringsDefinedElement : byte
{
  sdDelimiter, sdQuoteChar, sdNameValueSeparator, sdLineBreak, sdStrictDelimiter
}

public delegate void TGetClass(Elrevia.Delphi.ClassReference AClass);

/// <summary>
/// A menu or action short-cut: the virtual key code in the low byte, with 0x2000 (Shift),
/// 0x4000 (Ctrl) and 0x8000 (Alt) added.
/// </summary>
public enum TShortCut : ushort
{
}

/// <summary>
/// The persistent-object calls that TPersistentHelper gives every MarshalByRefObject and that
/// TCollection, TCollectionItem and the components implement for themselves.
/// </summary>
public interface IPersistentHelper
{
  void Assign(System.MarshalByRefObject Source);
  void AssignTo(System.MarshalByRefObject Dest);
  void DefineProperties(TFiler Filer);
  System.MarshalByRefObject GetOwner();
  string GetNamePath();
  IDesignerNotify GetRootDesigner();
}

/// <summary>
/// The component calls that TComponentHelper gives every Component and that a component class
/// (TBasicAction ...) implements for itself; TReader and TWriter reach them through it.
/// </summary>
public interface IVclComponent
{
  void set_Name(string NewName);
  void SetName(string NewName);
  bool UpdateAction(TBasicAction Action);
  bool ExecuteAction(TBasicAction Action);
  void SetParentComponent(System.ComponentModel.Component Value);
  System.ComponentModel.Component GetParentComponent();
  bool HasParent();
  void WriteState(TWriter Writer);
  void ReadState(TReader Reader);
  void ValidateInsert(System.ComponentModel.Component AComponent);
  void ValidateContainer(System.ComponentModel.Component AComponent);
  void ValidateRename(System.ComponentModel.Component AComponent, string CurName, string NewName);
  void Updating();
  void Updated();
  void SetChildOrder(System.ComponentModel.Component Child, int Order);
  void PaletteCreated();
  void Notification(System.ComponentModel.Component AComponent, TOperation Operation);
  void Loaded();
  System.ComponentModel.Component GetChildParent();
  System.ComponentModel.Component GetChildOwner();
  void GetChildren(TGetChildProc Proc, System.ComponentModel.Component Root);
}

/// <summary>
/// The persistent-object calls of a component that TComponentHelper answers for it.
/// </summary>
public interface IVclInterface
{
  string GetNamePath();
  System.MarshalByRefObject GetOwner();
  void DefineProperties(TFiler Filer);
}
}
