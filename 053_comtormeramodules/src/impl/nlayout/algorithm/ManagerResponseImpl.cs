/*
 * Carries the outcome of one layout run back from an algorithm: the resulting graph, a result
 * flag, and three flags saying which parts changed (vertex positions, vertex sizes and edge
 * structures). All flags start false and the graph starts null until an algorithm sets them.
 */
#region Using directives

using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

using com.tormera.modules.nlayout.algorithm;
using com.tormera.modules.nlayout.graph;

#endregion

namespace com.tormera.modules.impl.nlayout.algorithm
{
    [JavaInterfaces("1;com/tormera/modules/nlayout/algorithm/ManagerResponse;")]
    public class ManagerResponseImpl : ManagerResponse
    {
        private Graph myGraph;
        private bool myVertexPositionsChanged = false;
        private bool myVertexSizesChanged = false;
        private bool myEdgeStructuresChanged = false;
        private bool myResult = false;
        public ManagerResponseImpl()
        {
        }

        public virtual void setGraph(Graph graph)
        {
            this.myGraph = graph;
        }

        public virtual Graph getGraph()
        {
            return this.myGraph;
        }

        public virtual bool wereVertexPositionsChanged()
        {
            return this.myVertexPositionsChanged;
        }

        public virtual bool wereVertexSizesChanged()
        {
            return this.myVertexSizesChanged;
        }

        public virtual bool wereEdgeStructuresChanged()
        {
            return this.myEdgeStructuresChanged;
        }

        public virtual void setVertexPositionsChanged(bool vertexPositionsChanged)
        {
            this.myVertexPositionsChanged = vertexPositionsChanged;
        }

        public virtual void setVertexSizesChanged(bool vertexSizesChanged)
        {
            this.myVertexSizesChanged = vertexSizesChanged;
        }

        public virtual void setEdgeStructuresChanged(bool edgeStructuresChanged)
        {
            this.myEdgeStructuresChanged = edgeStructuresChanged;
        }

        /// <summary>
        /// Separate from the bool that Algorithm.doLayout returns; AlgorithmWrapper uses that
        /// return value, not this flag.
        /// </summary>
        public virtual bool isResult()
        {
            return this.myResult;
        }

        public virtual void setResult(bool result)
        {
            this.myResult = result;
        }

        /// <summary>
        /// Prints only the graph; the change flags and result flag are left out.
        /// </summary>
        public override String ToString()
        {
            return new java.lang.StringBuffer().append("ManagerResponse: \n\t graph = \n").append(this.myGraph).append("\n").ToString();
        }
    }
}
