using Elrevia.Together.OpenAPI3.Model.Extension.PostProcess;

namespace Elrevia.Together.Model3.Elements.Transaction
{
    /// <summary> A collection of post processors for model transactions </summary>
    internal class TransactionPostProcessors : ITransactionPostProcessors
    {
        #region Inner classes

        /// <summary>
        /// Pairs a registered processor with the category bits it listens to.
        /// </summary>
        public class PostProcessorData
        {
            private int m_nCategoryMask;
            private ITransactionPostProcessor m_objProcessor;

            public PostProcessorData(int nCategoryMask, ITransactionPostProcessor objProcessor)
            {
                this.m_nCategoryMask = nCategoryMask;
                this.m_objProcessor = objProcessor;
            }

            public int CategoryMask
            { get { return m_nCategoryMask; } }
            public ITransactionPostProcessor Processor
            { get { return m_objProcessor; } }
        }

        #endregion

        /// <summary>
        /// Category bits combined in the registration mask; e.g. 5 (ADDED | DELETED) fires on
        /// additions or deletions but not on pure changes.
        /// </summary>
        private const int ADDED = 1;
        private const int CHANGED = 2;
        private const int DELETED = 4;

        private System.Collections.ArrayList m_listProcessors = new System.Collections.ArrayList(); // [PostProcessorData]

        public TransactionPostProcessors() { }

        /// <summary> Registers transaction post processor with the given category mask </summary>
        /// <param name="nCategoryMask"> Category bit mask for given processor </param>
        /// <param name="postprocessor"> registered post processor itself </param>
        public bool Register(int nCategoryMask, ITransactionPostProcessor postprocessor)
        {
            // Registering the same processor twice is refused and returns false; the first mask
            // stays in force.
            bool retval = false;
            int nPosition = FindProcessor(postprocessor);
            if (nPosition < 0)
            {
                m_listProcessors.Add(new PostProcessorData(nCategoryMask, postprocessor));
                retval = true;
            }
            return retval;
        }

        /// <summary> Unregisters the post processor previously registered by Register </summary>
        /// <param name="postprocessor"> Post processor to be removed from the collection </param>
        public bool UnRegister(ITransactionPostProcessor postprocessor)
        {
            // Returns false when the processor was never registered.
            bool retval = false;
            int nPosition = FindProcessor(postprocessor);
            if (nPosition >= 0)
            {
                m_listProcessors.RemoveAt(nPosition);
                retval = true;
            }
            return retval;
        }

        /// <summary> Object count in the collection </summary> 
        public int Count
        { get { return m_listProcessors.Count; } }

        /// <summary> Gets i'th item from the collection </summary>
        /// <param name="nIndex"> Index of the item to retrieve </param>
        public PostProcessorData this[int nIndex]
        {
            get { return m_listProcessors[nIndex] as PostProcessorData; }
        }

        /// <summary>
        /// True when the transaction has at least one element in a category the processor's mask
        /// selects; a mask of 0 never applies.
        /// </summary>
        public bool IsApplicable(PostProcessorData objData, ModelTransaction objTransaction)
        {
            bool retval = false;
            int nMask = 0;
            if (objTransaction.AddedElements.Count > 0)
            {
                nMask |= ADDED;
            }
            if (objTransaction.ChangedElements.Count > 0)
            {
                nMask |= CHANGED;
            }
            if (objTransaction.DeletedElements.Count > 0)
            {
                nMask |= DELETED;
            }
            int nCategory = objData.CategoryMask;
            retval = (nMask & nCategory) != 0;
            return retval;
        }

        /// <summary>
        /// Matches by reference identity, not by Equals; -1 when absent.
        /// </summary>
        private int FindProcessor(ITransactionPostProcessor processor)
        {
            int retval = -1;
            for (int i = 0; i < m_listProcessors.Count; i++)
            {
                PostProcessorData processorData = m_listProcessors[i] as PostProcessorData;
                if (processorData.Processor == processor)
                {
                    retval = i;
                    break;
                }
            }
            return retval;
        }
    }
}
