/*
 * Declares alias-type classes whose GetOriginalType reports the real type each stands for:
 * TActionClient in ActnMan and TCustomizeActionToolBar in ActnMenus.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System;

namespace Elrevia.Vcl.ActnMan
{

  public class TActionClientClass : Elrevia.Delphi.TAliasTypeBase
  {
    public TActionClientClass()
    {
    }

    public Type GetOriginalType()
    {
      return typeof( TActionClient );
    }
  }

}


namespace Elrevia.Vcl.ActnMenus
{

  public class TCustomizeActionToolBarClass : Elrevia.Delphi.TAliasTypeBase
  {
    public TCustomizeActionToolBarClass()
    {
    }

    public Type GetOriginalType()
    {
      return typeof( TCustomizeActionToolBar );
    }
  }

}
