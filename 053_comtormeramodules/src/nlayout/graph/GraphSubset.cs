/*
 * Abstract container of graph elements. An sbyte case code chooses vertices or edges for each
 * query, add and remove operation, and the container also supports bulk merge with, and
 * subtraction of, another subset.
 */
using com.tormera.modules.nlayout.identification;
using java.util;

namespace com.tormera.modules.nlayout.graph
{
    public abstract class GraphSubset
    {
        public const sbyte VERTEX_CASE = 1;
        public const sbyte EDGE_CASE = 2;
        public const sbyte UNKNOWN_CASE = 3;

        public static bool caseIsValid(sbyte someCase)
        {
            // Only VERTEX_CASE and EDGE_CASE are valid; UNKNOWN_CASE and any other code, such as
            // 0, return false.
            return (someCase != VERTEX_CASE) && (someCase != EDGE_CASE) ? false
                                                                        : true;
        }

        public abstract Iterator get(sbyte someCase);

        public abstract GraphElement get(GraphElementId elementId, sbyte someCase);

        public abstract bool contains(GraphElementId elementId, sbyte someCase);

        public abstract int getSize(sbyte someCase);

        public abstract bool isEmpty(sbyte someCase);

        public abstract void addTo(GraphElement element, sbyte someCase);

        public abstract void addAllTo(Iterator elements, sbyte someCase);

        public abstract void replenish(GraphSubset replenisher);

        public abstract void removeFrom(GraphElement element, sbyte someCase);

        public abstract void removeAll(GraphSubset decreaser);

        public abstract void clear();
    }
}
