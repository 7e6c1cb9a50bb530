using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.graph.structure;
using java.util;

namespace com.tormera.modules.nlayout.graph.edge
{
    /**
     * Used in EdgeSegmentsTracker.
     * If "tail" and some starting EdgeSegment are passed to
     * EdgeSegmentsTracker, EdgeSegmentsTracker traverses graph via
     * gived "tail" and EdgeSegmentActors. In "tail", EdgeSegmentsTracker
     * puts all EdgeSegmentActor to work continuously.
     * <p>
     * EdgeSegmentActor is a some object that knows how to travere graph
     * via getIterator(). After object construction you pas them to
     * EdgeSegmentsTracker's tail. Also you can pass some initialization
     * data array to init(...) as every EdgeSegmentActor can need some 
     * setups.
     * <p>
     * There are two types of these objects. First type is traversers.
     * They can collect some informationa and they work as data collectors.
     * You can get this information via getResult().
     * Second type of EdgeSegmentActors are reviewers. They do not need
     * any setups via init(...). They realize EdgeSegmentReviewer
     * interface that allows reviwing. Reviewing is a function computation.
     * For example every second segment beginning from starting segment:
     * s(1) - true
     * s(2) - false
     * s(3) - true,
     * etc.
     * Reviwers have no setups via init(...). They know how to check
     * EdgeSegment for compliance. They get it via
     * EdgeSegmentsTracker.addReviewer().
     */
    public abstract class EdgeSegmentActor
    {
        /// <summary>
        /// Decides per segment whether doAction runs; Procesor skips segments for which this
        /// returns false.
        /// </summary>
        public abstract bool checkCondition(EdgeSegment segment);

        /// <summary>
        /// Receives the live iterator as well as the current segment, so an actor may advance it
        /// itself; any segments it consumes are not offered to checkCondition afterwards.
        /// </summary>
        public abstract void doAction(Iterator trackedSegmentsIterator,
                                      EdgeSegment curSegment);

        public abstract object getResult();

        /**
         * Initializes this object with some setups.
         * @param initObjects some kind of setups.
         */
        public virtual void init(object[] initObjects)
        {
        }

        /// <summary>
        /// Lazily creates one shared Procesor; the check and assignment are not synchronized, so
        /// concurrent first calls may each create an instance.
        /// </summary>
        public static Procesor getProcessor()
        {
            if (processor == null)
            {
                processor = new Procesor();
            }

            return processor;
        }

        public abstract class Traverser : EdgeSegmentActor
        {
            /// <summary>
            /// Traversers act only on non-null segments; a null entry in the iterator is skipped.
            /// </summary>
            public override bool checkCondition(EdgeSegment segment)
            {
                return (segment != null) ? true : false;
            }
        }

        public abstract class Reviewer : EdgeSegmentActor
        {
            /// <summary>
            /// Reviewers accept every segment, including null, so doAction must handle null itself.
            /// </summary>
            public override bool checkCondition(EdgeSegment segment)
            {
                return true;
            }

            public override object getResult()
            {
                return null;
            }
        }

        public class Procesor
        {
            public virtual void process(EdgeSegmentActor segmentActor,
                                        Iterator segments)
            {
                // A null actor or iterator makes processing a silent no-op rather than an error.
                if ((segmentActor == null) || (segments == null))
                {
                    return;
                }

                // Runs until the iterator is exhausted; if doAction consumes elements, the loop
                // continues from wherever it left the iterator.
                while (segments.hasNext())
                {
                    EdgeSegment curSegment = (EdgeSegment)segments.next();

                    if (segmentActor.checkCondition(curSegment))
                    {
                        segmentActor.doAction(segments, curSegment);
                    }
                }
            }
        }

        private static Procesor processor;
    }
}
