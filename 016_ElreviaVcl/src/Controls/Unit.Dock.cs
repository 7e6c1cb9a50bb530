namespace Elrevia.Vcl.Controls
{
    public partial class Unit
    {
        /// <summary>
        /// Follows the FNextSibling chain until it reaches a visible zone. Returns null when none is
        /// visible.
        /// </summary>
        internal static TDockZone FirstVisibleZone(TDockZone Zone)
        {
            TDockZone Result = Zone;
            while ((Result != null) && (Result.Visible == false))
            {
                Result = Result.FNextSibling;
            }
            return Result;
        }
        
        internal static bool ZoneHasOrientation(TDockZone Zone)
        {
            int Result;
            if ((Zone.FParentZone == null || (((byte)(Zone.FParentZone.FOrientation)) == 0)) && (!object.Equals(Zone.FTree.yu, Zone) || (((byte)(Zone.FOrientation)) == 0)))
            {
                Result = 0;
            }
            else
            {
                Result = 1;
            }
            return (Result) != 0;
        }
    }
}
