// Members of the embedded menu designer's classes that their callers use and no file held: the
// callbacks' message type, the designers' active state, an item's caption and the container's
// bounds (each concrete class overrides them), the callback list's indexer, and the class references the classes' class methods take as Self.
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.VCLMenuDesigner
{
  public abstract partial class TCallback
  {
    public abstract TCallbackMessage GetMessageType();
    public class CallbackClassRef : ClassReference { public CallbackClassRef() : base(typeof(TCallback).TypeHandle) { } }
  }

  public partial class TCallbackList
  {
    public ICallback this[int Index] { get { return GetItem(Index); } }
    public class CallbackListClassRef : ClassReference { public CallbackListClassRef() : base(typeof(TCallbackList).TypeHandle) { } }
  }

  public abstract partial class TContainerControl
  {
    public abstract int GetLeft();
    public abstract void SetLeft(int Value);
    public abstract int GetTop();
    public abstract void SetTop(int Value);
    public abstract int GetWidth();
    public abstract void SetWidth(int Value);
    public abstract int GetHeight();
    public abstract void SetHeight(int Value);
    public class ContainerControlClassRef : ClassReference { public ContainerControlClassRef() : base(typeof(TContainerControl).TypeHandle) { } }
  }

  public partial class TDesignerItemList
  {
    public class DesignerItemListClassRef : ClassReference { public DesignerItemListClassRef() : base(typeof(TDesignerItemList).TypeHandle) { } }
  }

  public partial class TMenuDesignerList
  {
    public class MenuDesignerListClassRef : ClassReference { public MenuDesignerListClassRef() : base(typeof(TMenuDesignerList).TypeHandle) { } }
  }

  public abstract partial class TDesignerItem
  {
    public abstract string GetCaption();
  }

  public abstract partial class TMenuDesigner
  {
    public abstract bool GetActive();
    public abstract void SetActive(bool Value);
  }
}

namespace Elrevia.Vcl.Design.VCLMenuEditor
{
  public partial class TMenuDesignNotifier
  {
    public class ClassOfNotifier : ClassReference { public ClassOfNotifier() : base(typeof(TMenuDesignNotifier).TypeHandle) { } }
  }
}
