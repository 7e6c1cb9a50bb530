/*
 * Hands out one shared instance for each kind of layout action, created on the first request and
 * reused after that, and defines the Action base type they extend. Because a getter always returns
 * the same object, an action keeps its inputs and result in fields between calls, so a caller must
 * run init, doAction and getResult in that order before another user takes the same action.
 */
using com.tormera.modules.nlayout.util;

namespace com.tormera.modules.impl.nlayout
{
	public class LayoutActionCenter
    {
        private static LayoutActionCenter.Action myVerticesAligner;
        private static LayoutActionCenter.Action myEdgesOrderer;
        private static LayoutActionCenter.Action myVerticesArranger;
        private static LayoutActionCenter.Action myRecursiveLayouter;
        private static LayoutActionCenter.Action myReshaper;
        private static LayoutActionCenter.Action myEdgeRouter;
        private static LayoutActionCenter.Action myEdgeBodyPredictor;

        public static LayoutActionCenter.Action getVerticesAligner()
        {
            if (myVerticesAligner == null)
            {
                myVerticesAligner = new LAVerticesAligner();
            }
            return myVerticesAligner;
        }

        public static LayoutActionCenter.Action getVerticesArranger()
        {
            if (myVerticesArranger == null)
            {
                myVerticesArranger = new LAVerticesArranger();
            }
            return myVerticesArranger;
        }

        public static LayoutActionCenter.Action getEdgesOrderer()
        {
            if (myEdgesOrderer == null)
            {
                myEdgesOrderer = new LAEdgesOrderer();
            }
            return myEdgesOrderer;
        }

        public static LayoutActionCenter.Action getRecursiveLayouter()
        {
            if (myRecursiveLayouter == null)
            {
                // Unlike the others, the recursive layouter comes from LARecursiveLayouter's own
                // getter rather than from a constructor.
                myRecursiveLayouter = LARecursiveLayouter.getRecursiveLayouter();
            }
            return myRecursiveLayouter;
        }

        public static LayoutActionCenter.Action getReshaper()
        {
            if (myReshaper == null)
            {
                myReshaper = new Reshaper();
            }
            return myReshaper;
        }

        public static LayoutActionCenter.Action getEdgeRouter()
        {
            if (myEdgeRouter == null)
            {
                myEdgeRouter = new LAEdgeRouter();
            }
            return myEdgeRouter;
        }

        public static LayoutActionCenter.Action getEdgeBodyPredictor()
        {
            if (myEdgeBodyPredictor == null)
            {
                myEdgeBodyPredictor = new LAEdgeBodyPredictor();
            }
            return myEdgeBodyPredictor;
        }

        /// <summary>
        /// Callers pass inputs as an object array to init, run doAction, then collect the output
        /// with getResult; init does nothing unless a subclass overrides it.
        /// </summary>
        public abstract class Action
        {
            public abstract void doAction();

            public abstract object getResult();

            public virtual void init(object[] initObjects)
            {
            }
        }
	}
}
