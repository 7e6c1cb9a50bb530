/*
 * Defines class reference objects for four design-time types: the menu builder window, two custom
 * controls and a property editor. Each nested class records its target's type handle and a parent
 * reference in its instance constructor. Its static constructor creates the single instance and
 * then forces the target type's initializer. Each one overrides factory methods that return a new
 * target object. The builder reference also offers CreateNew for the three-argument constructor,
 * and the property editor reference builds from a designer and a property count.
 */
using System;
using System.ComponentModel;

using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignWindows;
using Elrevia.Vcl.Design.Events;
using Elrevia.Vcl.Design.VCLEditors;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.MaskUtils;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.TypInfo;

namespace Elrevia.Vcl.Design.MnuBuild
{
  public partial class TMenuBuilder : Elrevia.Vcl.Design.DesignWindows.TDesignWindow
  {
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class MenuBuilderClass : Elrevia.Vcl.Design.DesignWindows.TDesignWindow.MetaTDesignWindow
    {
      public MenuBuilderClass()
      {
        FInstanceTypeHandle = typeof(TMenuBuilder).TypeHandle;
        // The parent comes from the design window's meta class rather than from the plain form
        // reference.
        FClassParent = Elrevia.Vcl.Design.DesignWindows.TDesignWindow.MetaTDesignWindow.Instance;
      }

      static MenuBuilderClass()
      {
        // The reference object is stored before RunClassConstructor, so the builder's static code
        // can already use it.
        InstanceClass = new TMenuBuilder.MenuBuilderClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMenuBuilder).TypeHandle);
      }

      /// <summary>
      /// Overrides the base factory of the same name and returns a builder owned by AOwner.
      /// </summary>
      public override object __n44d8890f883820620ec58307(Component AOwner)
      {
        return new TMenuBuilder(AOwner);
      }

      /// <summary>
      /// Passes Dummy and Flags through to the three-argument TMenuBuilder constructor. When
      /// omitted, Dummy is 0 and Flags takes its type's default value.
      /// </summary>
      public override object CreateNew(Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue(default(Elrevia.Vcl.Forms.va))] Elrevia.Vcl.Forms.va Flags)
      {
        return new TMenuBuilder(AOwner, Dummy, Flags);
      }
    }
  }

  public partial class TMenuWin : Controls.TCustomControl
  {
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class MenuWinClass : Elrevia.Vcl.Controls.TCustomControl.hd
    {
      public MenuWinClass()
      {
        FInstanceTypeHandle = typeof(TMenuWin).TypeHandle;
        // Both control references in this file take the same parent reference from the base
        // control's nested class.
        FClassParent = Elrevia.Vcl.Controls.TCustomControl.hd.cme;
      }

      static MenuWinClass()
      {
        InstanceClass = new TMenuWin.MenuWinClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMenuWin).TypeHandle);
      }

      public override object __n44d8890f883820620ec58307(Component AOwner)
      {
        // Returns a new TMenuWin owned by AOwner.
        return new TMenuWin(AOwner);
      }
    }
  }

  public partial class TMenuItemWin : Controls.TCustomControl
  {
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class MenuItemWinClass : Elrevia.Vcl.Controls.TCustomControl.hd
    {
      public MenuItemWinClass()
      {
        FInstanceTypeHandle = typeof(TMenuItemWin).TypeHandle;
        FClassParent = Elrevia.Vcl.Controls.TCustomControl.hd.cme;
      }

      static MenuItemWinClass()
      {
        // Same order as the other references: the instance is stored first, then the control's
        // type initializer runs.
        InstanceClass = new TMenuItemWin.MenuItemWinClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMenuItemWin).TypeHandle);
      }

      public override object __n44d8890f883820620ec58307(Component AOwner)
      {
        return new TMenuItemWin(AOwner);
      }
    }
  }

  public partial class TMenuItemProperty : Elrevia.Vcl.Design.DesignEditors.TPropertyEditor
  {
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class MenuItemPropertyEditorClass : Elrevia.Vcl.Design.DesignEditors.TPropertyEditor.MetaTPropertyEditor
    {
      public MenuItemPropertyEditorClass()
      {
        FInstanceTypeHandle = typeof(TMenuItemProperty).TypeHandle;
        FClassParent = Elrevia.Vcl.Design.DesignEditors.TPropertyEditor.MetaTPropertyEditor.Instance;
      }

      static MenuItemPropertyEditorClass()
      {
        // The new reference is kept in ez before the editor's type initializer runs.
        ez = new TMenuItemProperty.MenuItemPropertyEditorClass();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMenuItemProperty).TypeHandle);
      }

      public override object __n44d8890f883820620ec58307([System.Runtime.InteropServices.In] Elrevia.Vcl.Design.DesignIntf.IDesigner ADesigner, int APropCount)
      {
        // Each call makes a new editor, passing ADesigner and APropCount straight to the
        // TMenuItemProperty constructor.
        return new TMenuItemProperty(ADesigner, APropCount);
      }
    }
  }
}
