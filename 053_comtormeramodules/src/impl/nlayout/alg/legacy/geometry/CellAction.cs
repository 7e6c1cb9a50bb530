/*
 * Declares a callback run per lattice cell by row and column, with a continue flag.
 */
namespace com.tormera.modules.impl.nlayout.alg.legacy.geometry
{
	public interface CellAction
    {
        void process( int row, int col );
        bool getContinueFlag();
        Lattice getLattice();
    }
}
