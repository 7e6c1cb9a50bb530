/*
 * Grants line crossings until a fixed budget is used up, counting every request it receives.
 */
namespace com.tormera.modules.impl.nlayout.alg.legacy
{
	public sealed class CountCrossPermitter : com.tormera.modules.impl.nlayout.alg.legacy.geometry.CrossPermitter
	{
		public int maxCrossings;

		public int crossCounter;
		public bool permitCrossing(com.tormera.modules.impl.nlayout.alg.legacy.geometry.Line l1, com.tormera.modules.impl.nlayout.alg.legacy.geometry.Line l2)
		{
			// The counter rises before the test, so with maxCrossings 2 the first two calls return
			// true. With the default budget of 0, every call is refused.
			return ++this.crossCounter <= this.maxCrossings ? true : false;
		}

		public CountCrossPermitter()
		{
			this.maxCrossings = 0;
			this.crossCounter = 0;
		}
	}
}
