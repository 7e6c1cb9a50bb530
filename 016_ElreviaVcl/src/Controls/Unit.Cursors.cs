/*
 * Lists the stock cursor identifiers as TCursor constants on Unit: crDefault is 0, and every named
 * stock cursor is negative.
 */
namespace Elrevia.Vcl.Controls
{
    public partial class Unit
    {
        
        /// <summary>
        /// Zero is the only identifier here that is not negative.
        /// </summary>
        public const TCursor crDefault = 0;
        
        /// <summary>
        /// The identifiers count down from crNone at -1 to crHandPoint at -21.
        /// </summary>
        public const TCursor crNone = ((TCursor)(-1));
        
        public const TCursor crArrow = ((TCursor)(-2));
        
        public const TCursor crCross = ((TCursor)(-3));
        
        public const TCursor crIBeam = ((TCursor)(-4));
        
        public const TCursor crSize = ((TCursor)(-22));
        
        public const TCursor crSizeNESW = ((TCursor)(-6));
        
        public const TCursor crSizeNS = ((TCursor)(-7));
        
        public const TCursor crSizeNWSE = ((TCursor)(-8));
        
        public const TCursor crSizeWE = ((TCursor)(-9));
        
        public const TCursor crUpArrow = ((TCursor)(-10));
        
        public const TCursor crHourGlass = ((TCursor)(-11));
        
        public const TCursor crDrag = ((TCursor)(-12));
        
        public const TCursor crNoDrop = ((TCursor)(-13));
        
        public const TCursor crHSplit = ((TCursor)(-14));
        
        public const TCursor crVSplit = ((TCursor)(-15));
        
        public const TCursor crMultiDrag = ((TCursor)(-16));
        
        public const TCursor crSQLWait = ((TCursor)(-17));
        
        public const TCursor crNo = ((TCursor)(-18));
        
        public const TCursor crAppStart = ((TCursor)(-19));
        
        public const TCursor crHelp = ((TCursor)(-20));
        
        public const TCursor crHandPoint = ((TCursor)(-21));
        
        public const TCursor crSizeAll = ((TCursor)(-22));
    }
}
