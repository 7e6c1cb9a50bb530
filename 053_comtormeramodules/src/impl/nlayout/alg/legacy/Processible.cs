/*
 * Declares a process/unprocess pair and a query for the processed state.
 */
namespace com.tormera.modules.impl.nlayout.alg.legacy
{
	public interface Processible
    {
        void process();
        void unprocess();
        bool isProcessed();
    }
}
