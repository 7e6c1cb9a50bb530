/*
 * Runs one layout pass for a fixed diagram type. It picks an AlgorithmInfo from the factory's
 * algorithms keeper: by handler when one is given and known, otherwise the best one for the
 * diagram type. It then asks that info for an Algorithm instance and calls its doLayout. The
 * chosen info is cleared after every run, so each doLayout call selects again.
 */
#region Using directives

using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

using com.tormera.modules.nlayout;
using com.tormera.modules.nlayout.algorithm;
using com.tormera.modules.nlayout.uml;

#endregion

namespace com.tormera.modules.impl.nlayout
{
    public class AlgorithmWrapper
    {
        private DiagramType myDiagramType;
        private AlgorithmInfo myAlgorithmInfo = null;
        public AlgorithmWrapper(DiagramType diagramType)
        {
            this.myDiagramType = diagramType;
        }

        /// <summary>
        /// An explicit handler wins only when the keeper knows it. A null or unknown handler falls
        /// back to getBestAlgorithmInfo for this wrapper's diagram type. Returns whether any info
        /// was found.
        /// </summary>
        public virtual bool createAlgorithmItself(String algorithmHandler)
        {
            AlgorithmInfo info = null;
            if (algorithmHandler != null)
                info = LayoutAccess.getLayoutFactoryManager().getLayoutFactory().getAlgorithmsKeeper().getAlgorithmInfo(algorithmHandler);
            if (info == null || algorithmHandler == null)
                info = LayoutAccess.getLayoutFactoryManager().getLayoutFactory().getAlgorithmsKeeper().getBestAlgorithmInfo(this.myDiagramType);
            this.myAlgorithmInfo = info;
            return this.myAlgorithmInfo != null;
        }

        public virtual bool doLayout(ManagerRequest request, ManagerResponse response, String algorithmHandler)
        {
            // If createAlgorithmItself was called beforehand, that choice is used and the handler
            // passed here is ignored for this run.
            if (this.myAlgorithmInfo == null)
                this.createAlgorithmItself(algorithmHandler);

            Algorithm algorithm = this.myAlgorithmInfo == null ? null : this.myAlgorithmInfo.getInstance();

            // False when no info or no instance could be obtained; the algorithm is not run.
            if (algorithm == null)
                return false;
            bool result = false;
            try
            {
                result = algorithm.doLayout(request, response);
            }
            catch (System.Exception e)
            {
                // The caught exception is turned into a Throwable so its message can be logged
                // together with the handler, and its stack trace goes to standard error. The
                // result then stays false.
                java.lang.Throwable th = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                LoggingCenter.getLayoutActionLogger().log(0, "error during algorithm [{0}] execution :\n{1}\n", new Object[]
                {
                    algorithmHandler,
                    th.getMessage()
                });
                th.printStackTrace(java.lang.System.err);
            }
            finally
            {
                // Clearing in finally runs on success and on failure, so a later call with a
                // different handler is not held to this run's choice.
                this.myAlgorithmInfo = null;
            }

            return result;
        }
    }
}
