using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;

namespace Elrevia.Vcl.ExtCtrls
{
    /// <summary>
    /// A graphic control whose painting is its OnPaint handler's, on its own canvas (written from
    /// its callers: the tab dock panel draws its caption through one).
    /// </summary>
    public class TPaintBox : TGraphicControl
    {
        internal TNotifyEvent FOnPaint;

        public TPaintBox(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            ControlStyle = ControlStyle | TControlStyle.csReplicatable;
            Width = 105;
            Height = 105;
        }

        public new TCanvas Canvas
        {
            get { return base.Canvas; }
        }

        public event TNotifyEvent OnPaint { add { FOnPaint += value; } remove { FOnPaint -= value; } }

        /// <summary>Paints through the handler; with none, the box is left as it is.</summary>
        protected internal override void Paint()
        {
            if (FOnPaint != null)
                FOnPaint(this);
        }

        /// <summary>The paint box's class reference, as 087's system page registers it.</summary>
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class MetaTPaintBox : TGraphicControl.ie
        {
            public static readonly MetaTPaintBox Instance = new MetaTPaintBox();

            public MetaTPaintBox()
            {
                FInstanceTypeHandle = typeof(TPaintBox).TypeHandle;
                FClassParent = TGraphicControl.ie.cne;
            }

            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                return new TPaintBox(AOwner);
            }
        }
    }
}
