/*
 * Declares placing vertices and edges from a RightBound x and a start y.
 */
namespace com.tormera.modules.impl.nlayout.alg.legacy
{
	public interface AbstractComponentLayouter
    {
		void doLayout( Vertex[] vertices, Edge[] edges, RightBound startX, int startY );
    }
}
