// The class references the embedded menu designer's Register names its editors by
// (Win32MenuItemPropertyFactory, Win32MenuEditorFactory, Win32SelectionEditorFactory); no file
// held them.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;

namespace Elrevia.Vcl.Design.VCLMenuEditor
{
  public partial class TVCLWin32MenuItemProperty
  {
    /// <summary>
    /// Factory for TVCLWin32MenuItemProperty. Register passes its shared Instance to
    /// RegisterPropertyEditor, and the override __n44d8890f883820620ec58307 builds a fresh editor
    /// from the designer and property count it receives.
    /// </summary>
    [CLSCompliant(false), ComVisible(false)]
    public class Win32MenuItemPropertyFactory : TPropertyEditor.MetaTPropertyEditor
    {
      public static Win32MenuItemPropertyFactory Instance = new Win32MenuItemPropertyFactory();
      public Win32MenuItemPropertyFactory()
      {
        // The constructor body runs after the base constructor, so these two values replace any it
        // set. FClassParent points at the Instance of the very class this factory derives from,
        // which keeps the chain of factories in step with the C# inheritance.
        FInstanceTypeHandle = typeof(TVCLWin32MenuItemProperty).TypeHandle;
        FClassParent = TPropertyEditor.MetaTPropertyEditor.Instance;
      }
      public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner, int APropCount)
      {
        return new TVCLWin32MenuItemProperty(ADesigner, APropCount);
      }
    }
  }

  public partial class TVCLWin32MenuEditor
  {
    /// <summary>
    /// Factory for TVCLWin32MenuEditor, registered for TMainMenu. Each call of its override wraps
    /// the given component and designer in a new editor.
    /// </summary>
    [CLSCompliant(false), ComVisible(false)]
    public class Win32MenuEditorFactory : TComponentEditor.ClassRef
    {
      public static Win32MenuEditorFactory Instance = new Win32MenuEditorFactory();
      public Win32MenuEditorFactory()
      {
        FInstanceTypeHandle = typeof(TVCLWin32MenuEditor).TypeHandle;
        FClassParent = TComponentEditor.ClassRef.Instance;
      }
      public override object __n44d8890f883820620ec58307(Component AComponent, IDesigner ADesigner)
      {
        return new TVCLWin32MenuEditor(AComponent, ADesigner);
      }
    }
  }

  public partial class TVCLWin32SelectionEditor
  {
    /// <summary>
    /// Factory for TVCLWin32SelectionEditor; unlike the other two, its override takes only the
    /// designer and passes it to the new editor.
    /// </summary>
    [CLSCompliant(false), ComVisible(false)]
    public class Win32SelectionEditorFactory : TSelectionEditor.ClassRef
    {
      public static Win32SelectionEditorFactory Instance = new Win32SelectionEditorFactory();
      public Win32SelectionEditorFactory()
      {
        FInstanceTypeHandle = typeof(TVCLWin32SelectionEditor).TypeHandle;
        FClassParent = TSelectionEditor.ClassRef.Instance;
      }
      public override object __n44d8890f883820620ec58307([In] IDesigner ADesigner)
      {
        return new TVCLWin32SelectionEditor(ADesigner);
      }
    }
  }
}
