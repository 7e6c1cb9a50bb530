/*
 * Provides an action that opens a dialog for customizing action bars. The constructor creates and
 * names the dialog. When the action runs, the dialog is bound to an action manager if it has none
 * yet, and is then shown.
 */
namespace Elrevia.Vcl
{
  using Elrevia.Delphi;

  [Elrevia.Delphi.TUnitName("Elrevia.Vcl.BandActn")]
  public partial class TCustomizeActionBars : TAction
  {
    internal TCustomActionManager FActionManager;

    public TCustomizeActionBars(System.ComponentModel.Component AOwner)
      : base(AOwner)
    {
      this.Caption=Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Units.Consts),"Elrevia.Vcl.Consts:SCustomize");
      this.FCustomizeDlg=new TCustomizeDlg(this);
      TCustomizeDlg fCustomizeDlg = this.FCustomizeDlg;
      // Copying from position 2 to the name's length drops its first character, since Delphi-style
      // strings count from 1. A null class name gives a count of 0.
      fCustomizeDlg.Name=Elrevia.Delphi.Units.System.Copy(TCustomizeDlg.ClassName(Elrevia.Delphi.Units.System.GetMetaClass(this.FCustomizeDlg) as TCustomizeDlg.MetaClass),2,TCustomizeDlg.ClassName(Elrevia.Delphi.Units.System.GetMetaClass(this.FCustomizeDlg) as TCustomizeDlg.MetaClass)?.Length ?? 0);
      this.FCustomizeDlg.SetSubComponent(true);
    }

    public override void ExecuteTarget(object Target)
    {
      // The manager is bound only while the dialog has none. An explicit ActionManager wins;
      // otherwise the action list is used if it is an action manager, and null is assigned if it
      // is not.
      if(this.FCustomizeDlg.ActionManager == null)
      {
        if(this.FActionManager != null)
          this.FCustomizeDlg.ActionManager=FActionManager;
        else
        {
          this.FCustomizeDlg.ActionManager=this.ActionList as TCustomActionManager;
        }
      }
      this.FCustomizeDlg.Show();
    }

    public override bool HandlesTarget(object Target)
    {
      bool flag;
      // The target is ignored. The action is available when its list is an action manager or when
      // ActionManager has been set.
      if(!(this.ActionList as TCustomActionManager is TCustomActionManager))
      {
        if(this.ActionManager == null)
          flag=false;
        else
          flag=true;
      }
      else
      {
        flag=true;
      }
      return flag;
    }

    [System.ComponentModel.Browsable(true)]
    public TCustomActionManager ActionManager
    {
      get
      {
        TCustomActionManager fActionManager = this.FActionManager;
        return fActionManager;
      }
      set
      {
        this.FActionManager=value;
      }
    }

    [System.ComponentModel.Browsable(true)]
    public TCustomizeDlg CustomizeDlg
    {
      get
      {
        TCustomizeDlg fCustomizeDlg = this.FCustomizeDlg;
        return fCustomizeDlg;
      }
    }

  }

}
