/*
 * Declares two passes over vertices and edges: removing useless points and optimizing bends.
 */
namespace com.tormera.modules.impl.nlayout.alg.legacy.auto
{
    public interface BendsOptimizer
    {
        void removeUselessPoints( Vertex[] vertices, Edge[] edges );
        void optimizeBends( Vertex[] vertices, Edge[] edges );
    }
}
