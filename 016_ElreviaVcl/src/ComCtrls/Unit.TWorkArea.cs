/*
 * Describes one list-view work area by rectangle, color and display name. Every setter stores the
 * value and calls Changed(true), so any edit notifies the owning collection as a change affecting
 * all items.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using BorCLX = Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Types;
using Elrevia.Delphi;

namespace Elrevia.Vcl.ComCtrls
{
    public partial class TWorkArea : TCollectionItem
    {
        internal TRect FRect;
        internal String FDisplayName;
        internal TColor FColor;

        internal void SetRect([In] TRect Value)
        {
            FRect = Value;
            Changed(true);
        }

        internal void SetColor([In] TColor Value)
        {
            FColor = Value;
            Changed(true);
        }

        #region Constructors and destructors.

        public TWorkArea(TCollection Collection) : base(Collection)
        {
            // Starts with a fixed default color and an empty display name.
            FColor = (TColor) (-16777208);
            FDisplayName = "";
        }

        #endregion

        #region Public methods.

        /// <summary>
        /// The name is kept in FDisplayName instead of going to the base class, and GetDisplayName
        /// returns it unchanged, even when empty.
        /// </summary>
        protected override void SetDisplayName([In] String Value)
        {
            FDisplayName = Value;
            Changed(true);
        }

        protected override String GetDisplayName()
        {
            return (FDisplayName);
        }

        #endregion

        #region Published properties.

        [BrowsableAttribute(false)]
        public TRect Rect
        {
            get
            {
                return (FRect);
            }

            [param: In]
            set
            {
                SetRect(value);
            }
        }

        [BrowsableAttribute(false)]
        public TColor Color
        {
            get
            {
                return (FColor);
            }

            [param: In]
            set
            {
                SetColor(value);
            }
        }

        #endregion
    }
}
