/*
 * Exposes SYNC_BAR, a shared plain object whose only distinguishing trait is its identity.
 */
namespace com.tormera.modules.impl.nlayout.alg.legacy.gate
{
    public interface RwiShapeType
    {
        public static readonly object SYNC_BAR = new object();
    }
}
