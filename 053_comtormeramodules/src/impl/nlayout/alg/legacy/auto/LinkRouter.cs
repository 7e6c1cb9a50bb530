/*
 * Declares routing and removing single edges, with setters for a layouting queue, vertex levels,
 * and per-level top and bottom values.
 */
namespace com.tormera.modules.impl.nlayout.alg.legacy.auto
{
	public interface LinkRouter
    {
        void route( Edge e );
        void remove( Edge e );
        void setLayoutingQueue( LayoutingQueue layoutingQueue );
        void setLevels( Vertex[][] levels );
        void setLevelsTop( int[] levelsTop );
		void setLevelsBottom( int[] levelsBottom );
    }
}
