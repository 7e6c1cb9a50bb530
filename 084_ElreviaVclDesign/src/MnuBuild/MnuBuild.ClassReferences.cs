// The class references' instances of the floating menu builder's classes (MnuBuild.cs sets them;
// no file declared them), and the menu component editor's class reference, which the unit's
// Register names (TMenuEditor.MenuEditorFactory.fa) and no file held.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;

namespace Elrevia.Vcl.Design.MnuBuild
{
  public partial class TMenuBuilder { public partial class MenuBuilderClass { public static MenuBuilderClass InstanceClass; } }
  public partial class TMenuWin { public partial class MenuWinClass { public static MenuWinClass InstanceClass; } }
  public partial class TMenuItemWin { public partial class MenuItemWinClass { public static MenuItemWinClass InstanceClass; } }
  public partial class TMenuItemProperty { public partial class MenuItemPropertyEditorClass { public static MenuItemPropertyEditorClass ez; } }

  public partial class TMenuEditor
  {
    [CLSCompliant(false), ComVisible(false)]
    public class MenuEditorFactory : TComponentEditor.ClassRef
    {
      public static MenuEditorFactory fa = new MenuEditorFactory();
      public MenuEditorFactory()
      {
        FInstanceTypeHandle = typeof(TMenuEditor).TypeHandle;
        FClassParent = TComponentEditor.ClassRef.Instance;
      }
      public override object __n44d8890f883820620ec58307(Component AComponent, IDesigner ADesigner)
      {
        return new TMenuEditor(AComponent, ADesigner);
      }
    }
  }
}
