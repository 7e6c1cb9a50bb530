using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.ImgList
{
    /// <summary>
    /// The list's creation, its class reference and the members the drag image list overrides,
    /// written from TDragImageList's calls.
    /// </summary>
    public partial class TCustomImageList
    {
        internal TImageType FImageType;

        public TCustomImageList(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
            Initialize();
        }

        /// <summary>A list of images AWidth by AHeight, owned by no component.</summary>
        public TCustomImageList(int AWidth, int AHeight, TImageType ADraw = default(TImageType))
        {
            TComponentHelper.Create(this, null);
            FWidth = AWidth;
            FHeight = AHeight;
            FImageType = ADraw;
            Initialize();
        }

        /// <summary>Sets the list's start state; descendants add theirs.</summary>
        protected internal virtual void Initialize()
        {
        }

        /// <summary>The point of an image that sits under the cursor: its top-left corner.</summary>
        public virtual TPoint GetHotSpot()
        {
            TPoint Result;
            Result.X = 0;
            Result.Y = 0;
            return Result;
        }

        public bool HandleAllocated()
        {
            return FHandle != 0;
        }

        [CLSCompliant(false), ComVisible(false)]
        public class gl : ClassReference
        {
            public static readonly gl cll = new gl();
            public gl() { FInstanceTypeHandle = typeof(TCustomImageList).TypeHandle; }
            public virtual object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TCustomImageList(AOwner);
            }
            public virtual object __nac2c6e581de7d46666fbfc87(int AWidth, int AHeight, TImageType ADraw = default(TImageType))
            {
                return new TCustomImageList(AWidth, AHeight, ADraw);
            }
        }
    }
}
