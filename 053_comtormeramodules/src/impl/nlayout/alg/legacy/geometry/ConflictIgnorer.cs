/*
 * Decides whether a conflict between two given elements should be ignored.
 */
namespace com.tormera.modules.impl.nlayout.alg.legacy.geometry
{
	public interface ConflictIgnorer
    {
        bool ignoreConflict( Element e1, Element e2 );
    }
}
