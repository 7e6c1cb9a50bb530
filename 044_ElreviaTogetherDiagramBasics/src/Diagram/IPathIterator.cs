/*
 * Iterator over the segments of an ILayoutItem path, together with a winding rule such as those
 * listed in WindingRule.
 */
namespace Elrevia.Together.Diagram.Basics.Diagram
{
    /**
     * Iterator over complex paths.
     * 
     * @since 11.0
     */
    public interface IPathIterator
    {
        int getWindingRule();
        bool isDone();
        void next();
        int currentSegment(double[] coords);
    }
}
