namespace Elrevia.Vcl.Controls
{
    public partial class TControl
    {
        /// <summary>Right to left on a Middle East locale with any mode but bdLeftToRight.</summary>
        public bool IsRightToLeft()
        {
            return Elrevia.Vcl.Units.SysUtils.SysLocale.MiddleEast && FBiDiMode != Elrevia.Vcl.Classes.TBiDiMode.bdLeftToRight;
        }
    }
}
