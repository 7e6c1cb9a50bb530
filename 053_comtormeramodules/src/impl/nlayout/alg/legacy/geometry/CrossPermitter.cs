/*
 * Decides whether two given lines are permitted to cross each other.
 */
namespace com.tormera.modules.impl.nlayout.alg.legacy.geometry
{
	public interface CrossPermitter
    {
        bool permitCrossing( Line l1, Line l2 );
    }
}
