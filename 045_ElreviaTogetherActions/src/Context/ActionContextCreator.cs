using System.Collections;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Selection;

namespace Elrevia.Together.Actions.Context
{
    internal class ActionContextCreator : IActionContextCreator
    {
        public ActionContextCreator() 
        {
        }

        /// <summary>
        /// This method creates a context for the specified use area and for the
        /// specified subject element.
        /// 
        /// </summary>    
        /// <param name="enArea">the action use area</param>
        /// <param name="subject">the subject of the action context; this can be null.</param>
        public IActionContext CreateContext( ActionUseArea enArea , Element subject )
        {
            ActionContext objContext  = new ActionContext();
            // Only the use area and the given subject are set here; the selection is never read by
            // this overload.
            objContext.SetParameter ( "$usearea" , enArea  );
            objContext.SetParameter("$subject" , subject);
            return objContext;
        }

       /// <summary>
		/// This method is used to create an action context for the specified use area.
		/// If putSelectionAsSubjects is true it will also place all the elements of the
		/// active selection in a parameter for the context. 
		/// </summary>
		/// <param name="enArea">the action use area</param>
        /// <param name="putSelectionAsSubjects">if true the selection will be put under the parameter $subjects </param>
        /// <summary>
        /// A context of the area with the active selection as its subjects.
        /// </summary>
        public IActionContext CreateContext( ActionUseArea enArea )
        {
            return CreateContext( enArea, true );
        }

        public IActionContext CreateContext( ActionUseArea enArea, bool putSelectionAsSubjects )
        {
            ActionContext objContext  = new ActionContext();
            objContext.SetParameter ( "$usearea" , enArea  );
            
            if (putSelectionAsSubjects)
            {
                // When there is no active selection, the context is returned holding only the use
                // area.
                ISelection objSelection = SelectionManagerAccess.Manager.ActionContext;

                if (objSelection != null)
                {
                    AddSelectionToContext(objContext, objSelection);
                }
            }

            return objContext;
        }

        /// <summary>
		/// This method is used to create an action context for the specified use area,
		/// holding the active selection. Additionally, it also adds the values from the hashtable 
		/// provided that are not already present in the context.
		/// </summary>
		/// <param name="enArea">the action use area</param>
        /// <param name="htParams">the parameters to be added to the action context</param>
        public IActionContext CreateContext( ActionUseArea enArea , Hashtable htParams )
        {
            // Selection subjects are set before the extra parameters, so a "$subjects" key in
            // htParams never overrides the selection.
            ActionContext objContext = CreateContext( enArea, true )as ActionContext;

            // When htParams is null, no extra parameters are added.
            if (htParams != null)
            {
                IDictionaryEnumerator itEnum = htParams.GetEnumerator();

                while (itEnum.MoveNext())
                {
                    string strKey = itEnum.Key as string;

                    // Existing parameters win: only keys that are missing are copied across.
                    if (!objContext.HasParameter(strKey))
                    {
                        objContext.SetParameter(strKey, itEnum.Value);
                    }
                }
            }

            return objContext;
        }

        /// <summary>
        /// Adds the specified values to an action context.
        /// </summary>
        /// <param name="context">the context affected.</param>
        /// <param name="htParams">a hashtable which maps parameter names to values to be added.</param>
        public void AddContextParameters( IActionContext context , Hashtable htParams ) 
        {
            ActionContext objContext = context as ActionContext;
            // Contexts that are not ActionContext are ignored without any error.
            if(objContext != null) {
                IDictionaryEnumerator itEnum = htParams.GetEnumerator();

                while( itEnum.MoveNext() ) 
                {
                    string strKey = itEnum.Key as string;
                    // Unlike CreateContext with a hashtable, this method overwrites parameters
                    // that already exist. A key that is not a string is passed on as a null name.
                    objContext.SetParameter( strKey , itEnum.Value );
                }
            }
        }

        /// <summary>
        /// Adds a parameter to a diagram action context.
        /// </summary>
        /// <param name="context">the context affected.</param>
        /// <param name="paramName">the name of the parameter to be added.</param>
        /// <param name="paramValue">the value of the parameter to be added.</param>
        public void AddContextParameter( IActionContext context , string paramName , object paramValue ) 
        {
            // A null name is ignored rather than stored.
            if( paramName == null ) 
            {
                return;
            }
            ActionContext objContext = context as ActionContext;
            if(objContext != null) {
                objContext.SetParameter( paramName , paramValue );
            }
        }

        /// <summary>
        /// This method creates a context used internally to toolbox, i.e. this
        /// context will have held in it only the a reference on the diagram, which is usefull for
        /// many actions in toolbox otherwise we would have to create a new diagram context for every
        /// receipt action in toolbox.
        /// </summary>
        /// <param name="diagram">the diagram from which this context is initialise</param>
        public IActionContext CreateDiagramContextForToolbox( ReferenceCollection diagram ) 
        {
            ActionContext context = new ActionContext();
            context.SetParameter("$usearea" , ActionUseArea.InDiagramToolBar );
            if(diagram != null) {
                // The diagram is assumed to be a PropertyMap; any other ReferenceCollection makes
                // this cast throw.
                string registrationClass = ((PropertyMap)diagram).getPropertyValue("$registrationClass" );
                context.SetParameter( "$diagramRegistrationClass" , registrationClass );
                context.SetParameter("$diagram" , diagram );
            }
            return context;
        }

        /// <summary>
        /// Creates a new read-only context based on the provided context.
        /// </summary>
        /// <param name="context">the context that will be changed into a readonly one.</param>
        /// <returns>an equivalent action context which is read-only.</returns>
        public IActionContext CreateUnmodifiableContext( IActionContext context ) 
        {
            // The context is assumed to be an ActionContext; any other implementation makes this
            // cast throw.
            return ((ActionContext)context).CloneContext(false);
        }

        /// <summary>
        /// Creates a new mutable context based on a context performing a deep copy.
        /// </summary>
        /// <param name="context">the context to be copied.</param>
        /// <returns>an equivalent action context which is mutable.</returns>
        public IActionContext CreateContext( IActionContext context ) 
        {
            return ((ActionContext)context).CloneContext(true);
        }

        private void AddSelectionToContext(ActionContext objContext, ISelection objSelection)
        {
            ArrayList arrSubjects = new ArrayList();

            IIdEnumerator selectedElementIds = objSelection.SelectedElementIds.IdEnumerator;
            while ( selectedElementIds.MoveNext() )
            {
                int nModelElementId = ((IIdEnumerator)selectedElementIds).CurrentId;

                // Ids that no longer resolve, and elements marked deleted, are skipped.
                Element objModelElement = ModelAccess.getInstance().findElement( nModelElementId );
                
                if ((objModelElement != null) && (!objModelElement.isDeleted()) )
                {
                    // Entities are always kept; other elements are kept only when they lack
                    // "referenced_property".
                    if ( objModelElement is Entity || !objModelElement.hasProperty ( "referenced_property" ) )
                    {
                        arrSubjects.Add ( objModelElement );
                    }
                }
            }

            // "$subjects" is left unset, rather than set to an empty collection, when nothing
            // qualifies.
            if (arrSubjects.Count > 0 )
            {
                objContext.SetParameter ( "$subjects" , new ElementCollection ( arrSubjects ) );
            }
        }
    }
}
