/*
 * Declares attaching an edge and checking its attachment at one chosen end.
 */
namespace com.tormera.modules.impl.nlayout.graph.edge
{
	public interface EdgeAttacher {
        void attach( com.tormera.modules.nlayout.graph.Edge edge );
        bool checkAttach( com.tormera.modules.nlayout.graph.Edge edge, bool start );
	}

}
