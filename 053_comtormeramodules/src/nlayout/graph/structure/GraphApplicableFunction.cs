namespace com.tormera.modules.nlayout.graph.structure
{
    /**
     * Used in GraphApplyer:
     * GraphApplyer provides apply() method:
     * public Iterator apply(GraphApplicableFunction f);
     * Every GraphApplicableFunction represents some function that can be applied
     * to given graph. If you produce GraphApplicableFunction object you must
     * redefine doSomething(TraversedGraphElement graphElement) method. This method
     * will consequently receive graph elements inside graph and so you will be
     * able to traverse graph via graph elements.
     * Use getResult() if your GraphApplicableFunction is traverser. 
     * @see GraphApplyer
     */
    public abstract class GraphApplicableFunction
    {
        /// <summary>
        /// Called once per element as the graph is traversed; results are kept by the
        /// implementation and read through getResult.
        /// </summary>
        public abstract void doSomething(TraversedGraphElement graphElement);

        /// <summary>
        /// Returns null unless overridden, which suits functions that act only by side effect.
        /// </summary>
        public virtual object getResult()
        {
            return null;
        }
    }
}
