using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Controls
{
    /// <summary>
    /// A control's reading order, which the menus and canvases follow, and its help topic. Only the members that
    /// callers use are written.
    /// </summary>
    public partial class TControl
    {
        internal Elrevia.Vcl.Classes.TBiDiMode FBiDiMode;
        public THelpContext HelpContext;

        public Elrevia.Vcl.Classes.TBiDiMode BiDiMode
        {
            get { return FBiDiMode; }
            set { FBiDiMode = value; }
        }

        /// <summary>Right alignment only on a Middle East locale with bdRightToLeft.</summary>
        public virtual bool UseRightToLeftAlignment()
        {
            return Elrevia.Vcl.Units.SysUtils.SysLocale.MiddleEast && FBiDiMode == Elrevia.Vcl.Classes.TBiDiMode.bdRightToLeft;
        }

        /// <summary>Right-to-left reading on a Middle East locale with any mode but bdLeftToRight.</summary>
        public virtual bool UseRightToLeftReading()
        {
            return Elrevia.Vcl.Units.SysUtils.SysLocale.MiddleEast && FBiDiMode != Elrevia.Vcl.Classes.TBiDiMode.bdLeftToRight;
        }
    }
}
