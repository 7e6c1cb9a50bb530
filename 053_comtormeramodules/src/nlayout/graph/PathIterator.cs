/*
 * Walks a Shape outline: getWindingRule returns a WIND_ code, currentSegment fills a caller array
 * and returns a SEG_ code, and isDone and next drive the loop.
 */
namespace com.tormera.modules.nlayout.graph
{
	[com.ms.vjsharp.cor.JavaInterface]
	public interface PathIterator
	{
		public const int WIND_EVEN_ODD = 0;

		public const int WIND_NON_ZERO = 1;

		public const int SEG_MOVETO = 0;

		public const int SEG_LINETO = 1;

		public const int SEG_QUADTO = 2;

		public const int SEG_CUBICTO = 3;

		public const int SEG_CLOSE = 4;

		int getWindingRule();

		bool isDone();

		void next();

		int currentSegment(double[] coords);
	}
}
