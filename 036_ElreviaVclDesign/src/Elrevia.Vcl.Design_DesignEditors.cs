#pragma warning disable 1591, 1573, 219, 168, 3021, 162
#region Using directives

using System;
using System.ComponentModel;
#if !NET
using System.Drawing.Design;
#endif
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

using Elrevia.Vcl.Units;
using Elrevia.Vcl.Design.Units;
using Elrevia.Vcl;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.ToolsAPI.ProjectDescribers;
using Elrevia.Studio.ToolsAPI.Reintroduced;
using Elrevia.Studio.ToolsAPI.ResourceDescribers;
using Elrevia.Delphi;
using Elrevia.Delphi.Design;
using Elrevia.Delphi.Design.Units;
using Elrevia.Delphi.Design.DeveloperStudio;
using Elrevia.Delphi.Design.DeveloperStudio.Units;
using Elrevia.Studio.ToolsAPI.Databinding;
using Elrevia.Studio.ToolsAPI.Reintroduced.ProjectBinding;
using System.Windows;
using Application = Elrevia.Vcl.Units.Forms.Application;



#endregion

namespace Elrevia.Vcl.Design
{
  #region Types

  [TUnitName("Elrevia.Vcl.Design.DesignEditors")]
  public class TCustomModule : TBaseCustomModule, ICustomModule, IDisposable
  {
    internal System.ComponentModel.Component RootComponent;
    internal IDesigner OwnerDesigner;
    internal TClassFinder ClassFinder;
    protected internal bool Disposed_;
    public TCustomModule(System.ComponentModel.Component ARoot, [In] IDesigner ADesigner)
      : base(ARoot, ADesigner)
    {
      RootComponent = ARoot;
      OwnerDesigner = ADesigner;
    }
    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        ClassFinder.Free();
        Disposed_ = true;
      }
    }
    public virtual void ExecuteVerb(int Index)
    {
      return;
    }
    public virtual TCustomModuleAttributes GetAttributes()
    {
      TCustomModuleAttributes result = (TCustomModuleAttributes)0;
      return result;
    }
    public virtual string GetVerb(int Index)
    {
      string result = "";
      return result;
    }
    public virtual int GetVerbCount()
    {
      int result = 0;
      return result;
    }
    public virtual void Saving()
    {
      return;
    }
    public virtual void PrepareItem(int Index, [In] IMenuItem AItem)
    {
      return;
    }
    public virtual void ValidateComponent(System.ComponentModel.Component Component)
    {
      if (!ValidateComponentClass(TObjectHelper.ClassType(Component)))
      {
        throw ExceptionHelper.CreateFmt(Elrevia.Delphi.Units.System.ClassFromHandle(typeof(System.Exception).TypeHandle), Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Design.Units.DesignEditors), "Elrevia.Vcl.Design.DesignEditors:sClassNotApplicable"), new object[1]
        {
          TObjectHelper.ClassName(Elrevia.Delphi.Units.System.AsTObject(Component))
        });
      }
    }
    public virtual bool ValidateComponentClass([TAliasType(typeof(ClassReference))] ClassReference ComponentClass)
    {
      System.ComponentModel.Component finderRoot;
      if (ClassFinder == null)
      {
        finderRoot = Root;
        if (TComponentHelper.get_Owner(finderRoot) != null)
        {
          finderRoot = TComponentHelper.get_Owner(finderRoot);
        }
        ClassFinder = new TClassFinder(TObjectHelper.ClassType(finderRoot), false);
      }
      for (; Proxies.IsProxyClass(ComponentClass); ComponentClass = TObjectHelper.ClassParent(ComponentClass))
      {
      }
      bool result = object.Equals(ClassFinder.GetClass(TObjectHelper.ClassName(ComponentClass)), ComponentClass);
      return result;
    }
    public virtual bool Nestable()
    {
      bool result = false;
      return result;
    }
    [Browsable(false)]
    public System.ComponentModel.Component Root
    {
      get
      {
        System.ComponentModel.Component result = RootComponent;
        return result;
      }
    }
    [Browsable(false)]
    public IDesigner Designer
    {
      get
      {
        IDesigner result = OwnerDesigner;
        return result;
      }
    }
    static TCustomModule()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignEditors).TypeHandle);
    }
  }
  [TUnitName("Elrevia.Vcl.Design.DesignEditors")]
  public class TComponentGuidelines : TBaseComponentGuidelines, IComponentGuidelines
  {
    internal System.ComponentModel.Component GuidedComponent;
    internal System.ComponentModel.Component GuidedContainer;
    internal int InternalGetDesignerGuideOffset(int Index)
    {
      int result;
      switch (GetDesignerGuideType(Index))
      {
        case TDesignerGuideType.gtAlignLeft:
        case TDesignerGuideType.gtAlignRight:
        case TDesignerGuideType.gtMarginLeft:
        case TDesignerGuideType.gtMarginRight:
        case TDesignerGuideType.gtPaddingLeft:
        case TDesignerGuideType.gtPaddingRight:
        {
          result = CalcHorzPos(GetDesignerGuideOffset(Index));
          break;
        }
        case TDesignerGuideType.gtAlignTop:
        case TDesignerGuideType.gtAlignBottom:
        case TDesignerGuideType.gtMarginTop:
        case TDesignerGuideType.gtMarginBottom:
        case TDesignerGuideType.gtPaddingTop:
        case TDesignerGuideType.gtPaddingBottom:
        case TDesignerGuideType.gtBaseline:
        {
          result = CalcVertPos(GetDesignerGuideOffset(Index));
          break;
        }
        default:
        {
          result = int.MaxValue;
          break;
        }
      }
      return result;
    }
    int IComponentGuidelines.GetDesignerGuideOffset(int Index)
    {
      return this.InternalGetDesignerGuideOffset(Index);
    }
    protected internal virtual int CalcHorzPos(int APos)
    {
      int result = APos;
      return result;
    }
    protected internal virtual int CalcVertPos(int APos)
    {
      int result = APos;
      return result;
    }
    protected internal virtual int GetCount()
    {
      int result = 0;
      return result;
    }
    int IComponentGuidelines.GetCount()
    {
      return this.GetCount();
    }
    protected internal virtual TDesignerGuideType GetDesignerGuideType(int Index)
    {
      TDesignerGuideType result = TDesignerGuideType.gtAlignLeft;
      return result;
    }
    TDesignerGuideType IComponentGuidelines.GetDesignerGuideType(int Index)
    {
      return this.GetDesignerGuideType(Index);
    }
    protected internal virtual int GetDesignerGuideOffset(int Index)
    {
      int result = -1;
      return result;
    }
    protected internal System.ComponentModel.Component Component
    {
      get
      {
        System.ComponentModel.Component result = GuidedComponent;
        return result;
      }
    }
    protected internal System.ComponentModel.Component Container
    {
      get
      {
        System.ComponentModel.Component result = GuidedContainer;
        return result;
      }
    }
    public override void Initialize(System.ComponentModel.Component AComponent, System.ComponentModel.Component AContainer)
    {
      GuidedComponent = AComponent;
      this.GuidedContainer = AContainer;
    }
    static TComponentGuidelines()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignEditors).TypeHandle);
    }
    public TComponentGuidelines([In] IDesigner ADesigner)
      : base(ADesigner)
    {
      return;
    }
  }
  #endregion
}
#pragma warning restore 1591, 1573, 219, 168, 3021, 162
