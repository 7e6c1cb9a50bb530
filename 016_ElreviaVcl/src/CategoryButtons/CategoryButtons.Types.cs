using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.CategoryButtons
{
    /// <summary>One flag of TButtonDrawState (its set element type).</summary>
    public enum vt
    {
        quavabexSelected, quavabexHot, quavabexFocused, quavabexDown, quavabexDragged,
        quavabexInsertLeft, quavabexInsertTop, quavabexInsertRight, quavabexInsertBottom
    }

    /// <summary>One flag of TCatButtonOptions (its set element type).</summary>
    public enum vs
    {
        boAllowReorder, boAllowCopyingButtons, boFullSize, boGradientFill, boShowCaptions,
        boVerticalCategoryCaptions
    }

    /// <summary>Draws a button (OnDrawButton) or adds to its default drawing (OnBeforeDrawButton, OnAfterDrawButton).</summary>
    public delegate void TCatButtonDrawEvent(object Sender, TButtonItem Button, TCanvas Canvas, TRect Rect, TButtonDrawState State);

    /// <summary>Draws a button's icon; TextOffset is how far the caption moves right for it.</summary>
    public delegate void TCatButtonDrawIconEvent(object Sender, TButtonItem Button, TCanvas Canvas, TRect Rect, TButtonDrawState State, ref int TextOffset);

    // The state the control's helper routines share with their caller.
    internal struct ee { internal TScrollCode ScrollCode; }
    internal struct ef { internal TCanvas Canvas; }
    internal struct eg { internal bool Collapsed; internal TColor EdgeColor; }
    internal struct eh { internal bool GoForward; }
    internal struct ei { internal TButtonItem CurrentItem; }
    internal struct ej { internal TButtonCategory InsertionCategory; }
    internal struct ec { internal int Amount; }

    public partial class TButtonItem
    {
        /// <summary>The button item's class reference (TButtonItemClass).</summary>
        [ComVisible(false), CLSCompliant(false)]
        public class ua : TCollectionItem.MetaTCollectionItem
        {
            public static ua cys;
            public ua() { FInstanceTypeHandle = typeof(TButtonItem).TypeHandle; }
            static ua()
            {
                cys = new ua();
                RuntimeHelpers.RunClassConstructor(typeof(TButtonItem).TypeHandle);
            }
            public virtual object __n44d8890f883820620ec58307(TCollection Collection) { return new TButtonItem(Collection); }
            public override object __Create(TCollection Collection) { return __n44d8890f883820620ec58307(Collection); }   // as a category's items make them
        }
    }

    public partial class TButtonCategory
    {
        /// <summary>The category's class reference (TButtonCategoryClass).</summary>
        [ComVisible(false), CLSCompliant(false)]
        public class uc : TCollectionItem.MetaTCollectionItem
        {
            public static uc cyu;
            public uc() { FInstanceTypeHandle = typeof(TButtonCategory).TypeHandle; }
            static uc()
            {
                cyu = new uc();
                RuntimeHelpers.RunClassConstructor(typeof(TButtonCategory).TypeHandle);
            }
            public virtual object Create(TCollection Collection) { return new TButtonCategory(Collection); }
            public override object __Create(TCollection Collection) { return Create(Collection); }   // as the category list makes them
        }
    }

    public partial class TButtonCategories
    {
        /// <summary>The category list's class reference (TButtonCategoriesClass).</summary>
        [ComVisible(false), CLSCompliant(false)]
        public class ue : MetaTButtonCategories
        {
            public static ue cyw = new ue();
            public object __n44d8890f883820620ec58307(TCategoryButtons ButtonGroup) { return Create(ButtonGroup); }
        }
    }
}
