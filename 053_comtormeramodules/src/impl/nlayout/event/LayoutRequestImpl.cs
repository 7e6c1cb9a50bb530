namespace com.tormera.modules.impl.nlayout.@event
{
    using System;
    using com.tormera.modules.nlayout.@event;
    using com.tormera.modules.nlayout.graph;
    using com.tormera.modules.nlayout.identification;

    #region Class LayoutRequestImpl
    
    /// <summary>
    /// Implementation of <code>LayoutRequest</code> interface.
    /// </summary>
    
    public class LayoutRequestImpl : com.tormera.modules.nlayout.@event.LayoutRequest
    {

        /// <summary> Elements to be saved.
        /// </summary>
        private java.util.List myElementsToSave;
        
        /// <summary> Name of the algorithm to be used for current request.
        /// </summary>
        private System.String myAlgorithmName;
        
        /// <summary> Print options.
        /// </summary>
        private PrintOptions myPrintOptions;

        /// <summary> Visible area proportion.
        /// </summary>
        private double myFillPercentage;

        /// <summary> Information about created elements.
        /// </summary>
        private InfoStore myElementsToCreate;
        
        /// <summary> Id of the root element in the graph.
        /// </summary>
        private GraphElementId myRootElementId;

        /// <summary> Constructor of <code>LayoutRequestImpl</code>.
        /// </summary>
        public LayoutRequestImpl()
        {
        }
        
        /// <summary> Constructor of <code>LayoutRequestImpl</code>.
        /// 
        /// </summary>
        /// <param name="algorithmName"> name of the algorithm to be used.
        /// </param>
        
        public LayoutRequestImpl(System.String algorithmName)
        {
            // The remaining fields keep their defaults: nulls, and a visible area proportion of 0.
            myAlgorithmName = algorithmName;
        }

        /// <summary> Returns print options.
        /// </summary>		
        public virtual PrintOptions getPrintOptions()
        {
            return myPrintOptions;
        }

        /// <summary> Sets print options.
        /// </summary>
        public virtual void setPrintOptions(PrintOptions printOptions)
        {
            myPrintOptions = printOptions;
        }

        /// <summary> Returns algorithm name.
        /// </summary>
        public virtual System.String getAlgorithmHandler()
        {
            return myAlgorithmName;
        }

        /// <summary> Sets algorithm name.
        /// </summary>
        public virtual void setAlgorithmHandler(System.String algorithmName)
        {
            myAlgorithmName = algorithmName;
        }
        
        /// <summary> Returns ratio between visible area and whole image size.
        /// </summary>
        public virtual double getVisibleAreaProportion()
        {
            return myFillPercentage;
        }
        /// <summary> Sets ratio between visible area and whole image size.
        /// </summary>
        public virtual void setVisibleAreaProportion(double visibileAreaProportion)
        {
            // The value is stored unchecked; no range is enforced.
            myFillPercentage = visibileAreaProportion;
        }
        
        /// <summary> Returns list of struct elements that can not be changed.
        /// </summary>
        public virtual java.util.List getElementsToSave()
        {
            return myElementsToSave;
        }
        /// <summary> Sets list of struct elements that can not be changed.
        /// </summary>
        public virtual void setElementsToSave(java.util.List elementsToSafe)
        {
            // The list is kept by reference, so later changes the caller makes to it are visible
            // here.
            myElementsToSave = elementsToSafe;
        }
        
        /// <summary> Sets id of the root element in the graph.
        /// </summary>
        public virtual void setRootId(com.tormera.modules.nlayout.identification.GraphElementId rootId)
        {
            myRootElementId = rootId;
        }
        
        /// <summary> Returns id of the root element in the graph.
        /// </summary>
        public virtual com.tormera.modules.nlayout.identification.GraphElementId getRootId()
        {
            return myRootElementId;
        }
        
        /// <summary> Returns information about created elements.
        /// </summary>	
        public virtual InfoStore getCreatedElements()
        {
            return myElementsToCreate;
        }
        
        /// <summary> Sets information about created elements.
        /// </summary>
        public virtual void setCreatedElements(InfoStore createdElements)
        {
            myElementsToCreate = createdElements;
        }

        /// <summary> Checks if there are no created elements.
        /// </summary>
        public virtual bool thereAreNoCreatedElements()
        {
            // True when no store is set, or when the store has neither edge nor vertex infos. One
            // info of either kind makes it false.
            return myElementsToCreate != null && (!myElementsToCreate.thereIsNoEdgeInfo() || !myElementsToCreate.thereIsNoVertexInfo()) ? false : true;
        }
        
        /// <summary> Returns string representation of the <code>LayoutRequest</code>.
        /// </summary>
        public override System.String ToString()
        {
            java.lang.StringBuffer temp_StringBuilder;
            temp_StringBuilder = new java.lang.StringBuffer("Layout request: algName = ");
            temp_StringBuilder.append(myAlgorithmName).append("\n\t visibleAreaProportion = ").append(myFillPercentage);
            temp_StringBuilder.append("\n\t elementsToSave = ").append((System.Object)myElementsToSave);
            temp_StringBuilder.append("\n\t elementsToCreate = ").append((System.Object)myElementsToCreate);
            // The root id is not part of this text.
            temp_StringBuilder.append("\n\t printOptions = ").append((System.Object)myPrintOptions);
            temp_StringBuilder.append("\n");
            System.String temp = temp_StringBuilder.ToString();
            return temp;
        }
    }
    #endregion
}
