/*
 * Keeps the registry of layout algorithms, keyed by handler string. On first use it enumerates
 * every service registered for the Algorithm type, wraps each in an AlgorithmInfo from the layout
 * factory, and stores it under its handler; later calls reuse that map. Callers can look an
 * algorithm up by handler, list the handlers that apply to a diagram type, or pick the one with
 * the highest quality for a type. Iteration goes through getAlgorithmInfosIterator, which first
 * loads every info's properties.
 */
#region Using directives

using System;
using System.Collections.Generic;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

using java.util;
using com.tormera.modules.nlayout;
using com.tormera.modules.nlayout.algorithm;
using com.tormera.modules.nlayout.uml;

#endregion

namespace com.tormera.modules.impl.nlayout
{
    [JavaInterfaces("1;com/tormera/modules/nlayout/AlgorithmsKeeper;")]
    public class AlgorithmsKeeperImpl : AlgorithmsKeeper
    {
        /// <summary>
        /// Null until the first method that needs it calls createAlgorithms; built only once after
        /// that.
        /// </summary>
        private HashMap myAlgHandler2AlgInfoMap;

        public AlgorithmsKeeperImpl()
        {
            this.myAlgHandler2AlgInfoMap = null;
        }

        private void createAlgorithms()
        {
            this.myAlgHandler2AlgInfoMap = new HashMap();
            Enumeration e = LayoutAccess.getServiceManager().services(java.lang.Class.FromType(typeof(Algorithm)));
            while (e.hasMoreElements())
            {
                AlgorithmInfo tempAlgInfo = LayoutAccess.getLayoutFactoryManager().getLayoutFactory().createAlgorithmInfo((LService)e.nextElement());
                // HashMap put means a later service with the same handler replaces the earlier
                // one, and a null handler is stored under the null key.
                this.myAlgHandler2AlgInfoMap.put(tempAlgInfo.getHandler(), tempAlgInfo);
            }
        }

        /// <summary>
        /// A null type is treated as "ANY". The first info seen is kept as a fallback and is
        /// replaced only by one with a quality strictly above the best so far, which starts at 0.
        /// For example, qualities 3, 7, 7 in iteration order pick the second, because a tie does
        /// not replace. If all qualities are 0 or -128, the first info returned by HashMap
        /// iteration wins, in an order HashMap does not specify. An empty registry gives null.
        /// </summary>
        public virtual AlgorithmInfo getBestAlgorithmInfo(DiagramType diagramType)
        {
            if (diagramType == null)
                diagramType = LayoutAccess.getLayoutFactoryManager().getLayoutFactory().getDiagramType("ANY");
            if (this.myAlgHandler2AlgInfoMap == null)
                this.createAlgorithms();
            AlgorithmInfo bestAlgInfo = null;
            AlgorithmInfo alg = null;
            sbyte tempQuality = -128;
            sbyte bestQuality = (sbyte)0;
            Iterator it = this.getAlgorithmInfosIterator();
            while (it.hasNext())
            {
                alg = (AlgorithmInfo)it.next();
                if (bestAlgInfo == null)
                    bestAlgInfo = alg;
                tempQuality = alg.getQuality(diagramType);
                // -128 is getQuality's marker for no entry, so that algorithm is not compared.
                if (tempQuality == -128)
                    continue;
                if (tempQuality > bestQuality)
                {
                    bestQuality = (sbyte)tempQuality;
                    bestAlgInfo = alg;
                }
            }

            return bestAlgInfo;
        }

        /// <summary>
        /// Every stored info is cast to AlgorithmInfoImpl, so the factory must create that class.
        /// Each info's properties are loaded before a new iterator is returned, because the first
        /// one is used up by the loop.
        /// </summary>
        public virtual Iterator getAlgorithmInfosIterator()
        {
            if (this.myAlgHandler2AlgInfoMap == null)
                this.createAlgorithms();
            Iterator it = this.myAlgHandler2AlgInfoMap.values().iterator();
            while (it.hasNext())
            {
                AlgorithmInfoImpl tempAlgInfo = (AlgorithmInfoImpl)it.next();
                tempAlgInfo.initAllProperties();
            }

            return this.myAlgHandler2AlgInfoMap.values().iterator();
        }

        public override String ToString()
        {
            return new java.lang.StringBuffer().append("algorithms =  ").append(this.myAlgHandler2AlgInfoMap).ToString();
        }

        /// <summary>
        /// The call is logged first. A null type lists the handler of every algorithm; otherwise
        /// only the handlers whose isApplicable is true for that type.
        /// </summary>
        public virtual List getAllAlgorithmHandlers(DiagramType diagramType)
        {
            LoggingCenter.getAlgorithmKeerperLogger().log(0, new java.lang.StringBuffer().append("getAllAlgorithmHandlers() was called for ").append(diagramType != null ? diagramType.getName() : "null").append(" diagram ").ToString());
            if (this.myAlgHandler2AlgInfoMap == null)
                this.createAlgorithms();
            ArrayList handlersList = new java.util.ArrayList();
            Iterator it = this.getAlgorithmInfosIterator();
            while (it.hasNext())
            {
                AlgorithmInfo tempAlgInfo = (AlgorithmInfo)it.next();
                if (diagramType == null || tempAlgInfo.isApplicable(diagramType))
                    handlersList.add(tempAlgInfo.getHandler());
            }

            return handlersList;
        }

        public virtual AlgorithmInfo getAlgorithmInfo(String handler)
        {
            // Returns before the registry is built, so a null handler never starts service
            // enumeration.
            if (handler == null)
                return null;
            if (this.myAlgHandler2AlgInfoMap == null)
                this.createAlgorithms();
            return (AlgorithmInfo)this.myAlgHandler2AlgInfoMap.get(handler);
        }
    }
}
