using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl.ActnMan;

namespace Elrevia.Vcl.ActnMenus
{
    /// <summary>
    /// The base of the registered styles (RegisterActnBarStyle): a style names the classes a bar
    /// makes for itself, its items and its popups. The flat set held it empty (ActnBand.cs); its
    /// getters are written from the styles that override them, under the class references the
    /// ActnMan unit's bars use: the colour map's <c>bd</c>, the action control's <c>aw</c> and the
    /// popup's <c>TPopupMenuClass</c>.
    /// </summary>
    public abstract class TActionBarStyleEx : TActionBarStyle
    {
        [return: Elrevia.Delphi.TAliasType(typeof(TCustomColorMapClass))]
        public abstract TCustomActionBarColorMap.bd GetColorMapClass(TCustomActionBar ActionBar);

        [return: Elrevia.Delphi.TAliasType(typeof(TCustomActionControlClass))]
        public abstract TCustomActionControl.aw GetControlClass(TCustomActionBar ActionBar, TActionClientItem AnItem);

        [return: Elrevia.Delphi.TAliasType(typeof(TCustomPopupClass))]
        public abstract TCustomActionPopupMenu.TPopupMenuClass GetPopupClass(TCustomActionBar ActionBar);

        /// <summary>The class of a customize popup's add/remove items.</summary>
        public virtual TCustomAddRemoveItem.bp GetAddRemoveItemClass(TCustomActionBar ActionBar) => TCustomAddRemoveItem.bp.Instance;

        /// <summary>The class of a tool bar's scroll button.</summary>
        public virtual Elrevia.Vcl.ActnCtrls.TCustomToolScrollBtn.bq GetScrollBtnClass() => Elrevia.Vcl.ActnCtrls.TCustomToolScrollBtn.bq.Instance;
    }

    /// <summary>Alias for TCustomActionPopupMenu's class, resolved through GetOriginalType.</summary>
    public class TCustomPopupClass : Elrevia.Delphi.TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            return typeof(TCustomActionPopupMenu);
        }
    }
}

namespace Elrevia.Vcl.ActnMan
{
    /// <summary>Alias for TCustomActionBarColorMap's class, resolved through GetOriginalType.</summary>
    public class TCustomColorMapClass : Elrevia.Delphi.TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            return typeof(TCustomActionBarColorMap);
        }
    }

    /// <summary>Alias for TCustomActionControl's class, resolved through GetOriginalType.</summary>
    public class TCustomActionControlClass : Elrevia.Delphi.TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            return typeof(TCustomActionControl);
        }
    }

    public partial class TCustomActionControl
    {
        /// <summary>TCustomActionControl's class reference: a style names its bars' item controls through it.</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class aw : Elrevia.Delphi.ClassReference
        {
            public static readonly aw ki = new aw();
            public aw()
            {
                FInstanceTypeHandle = typeof(TCustomActionControl).TypeHandle;
            }
            public virtual object Create(System.ComponentModel.Component AOwner) { return new TCustomActionControl(AOwner); }
        }
    }
}
