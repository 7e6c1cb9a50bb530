/*
 * A base link type whose point list is empty unless a subclass overrides it.
 */
namespace com.tormera.modules.impl.nlayout.alg.legacy.gate
{
	public class GraphLink
	{
		public virtual java.awt.Point[] getPointsArray()
		{
			int l = 0;
			return new java.awt.Point[l];
		}
	}
}
