using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.ButtonGroup
{
    /// <summary>One flag of TButtonDrawState (its set element type).</summary>
    public enum vr
    {
        quavabexSelected, quavabexHot, quavabexDown, quavabexFocused, quavabexDragged,
        quavabexInsertLeft, quavabexInsertTop, quavabexInsertRight, quavabexInsertBottom
    }

    /// <summary>One flag of TGrpButtonOptions (its set element type).</summary>
    public enum vq
    {
        gboAllowReorder, gboFullSize, gboGroupStyle, gboShowCaptions
    }

    /// <summary>Draws a button (OnDrawButton) or adds to its default drawing (OnBeforeDrawButton, OnAfterDrawButton).</summary>
    public delegate void TGrpButtonDrawEvent(object Sender, int Index, TCanvas Canvas, TRect Rect, TButtonDrawState State);

    /// <summary>Draws a button's icon; TextOffset is how far the caption moves right for it.</summary>
    public delegate void TGrpButtonDrawIconEvent(object Sender, int Index, TCanvas Canvas, TRect Rect, TButtonDrawState State, ref int TextOffset);

    public partial class TGrpButtonItem
    {
        /// <summary>The button item's class reference (TGrpButtonItemClass).</summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class tx : TCollectionItem.MetaTCollectionItem
        {
            public static tx Instance;

            public tx()
            {
                FInstanceTypeHandle = typeof(TGrpButtonItem).TypeHandle;
            }

            static tx()
            {
                Instance = new tx();
                RuntimeHelpers.RunClassConstructor(typeof(TGrpButtonItem).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307(TCollection Collection)
            {
                return new TGrpButtonItem(Collection);
            }

            /// <summary>A collection of this class (the group's items) makes its items here.</summary>
            public override object __Create(TCollection Collection) { return __n44d8890f883820620ec58307(Collection); }
        }
    }

    public partial class TGrpButtonItems
    {
        /// <summary>The button group the items belong to.</summary>
        internal TButtonGroup ccd;
        /// <summary>The ID of the item selected when the outermost BeginUpdate ran; -1 for none.</summary>
        internal int cce = -1;

        /// <summary>The items of ButtonGroup, of the item class the group names.</summary>
        public TGrpButtonItems(TButtonGroup ButtonGroup) : base(ButtonGroup.GetButtonClass())
        {
            ccd = ButtonGroup;
        }

        public partial class ty
        {
            /// <summary>The class reference's one instance, set by its static constructor.</summary>
            public static ty cyq;
        }
    }
}
