using System;
using com.elrevia.refactoring.api;
using com.elrevia.refactoring.plugins.util;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;

namespace com.elrevia.refactoring.plugins.delete
{
	/// <summary>
	///  Parameters of the delete refactoring.
	///  @since Together4-VC
	/// </summary>
    public class DeleteParameters : RefactoringParameters
    {
        /// 
        /// <summary> Class BadObject inherited from Exception</summary>
        /// 
        [Serializable]
        public class BadObjectException : Exception
        {
        }
        /// 
        /// <summary> Class ReadOnlyObject inherited from Exception</summary>
        /// 
        [Serializable]
        public class ReadOnlyObjectException : Exception
        {
        }

        /// 
        /// <summary>  * Information for the delete refactoring.
        /// *
        /// </summary>
        private SciElement[] elementsToDelete;

        /// 
        /// <summary>  * Search results for the elements to delete.
        /// *
        /// </summary>
        private DeleteSearchResults searchResults;

        /// 
        /// <summary>  * Test for allow the object type to delete.
        /// *
        /// </summary>
        /// <param name="sciElement">Object to test
        /// </param>
        /// <returns> boolean true if the object is legal
        /// </returns>
        /// 
        private bool isLegalObject(SciElement sciElement)
        {
            bool ret;
            // Operators are rejected before the kind check even if their kind is in the allowed
            // list.
            if (SciTools.isOperator(sciElement))
            {
                return false;
            }
            switch (sciElement.getKind())
            {
                // Only these element kinds may be deleted; any other kind makes the constructor
                // throw BadObjectException.
                case 19:
                case 1:
                case 2:
                case 5:
                case 4:
                case 6:
                case 20:
                case 3:
                case 14:
                case 15:
                case 10:
                    ret = true;
                    break;

                default:
                    ret = false;
                    break;

            }
            return ret;
        }

        /// 
        /// <summary>  * Convert an array of SciObject in an array of SciElement for delete</summary>
        /// <param name="objects">Objects to delete
        /// </param>
        /// 
        private SciElement[] convertSciObjectArray(SciObject[] objects)
        {
            SciElement[] sciElements = null;
            // An empty selection gives null elements, not an empty array; getProject then throws
            // on the null array.
            if (objects.Length > 0)
            {
                // Convert the SciObjects list to SciElement list
                sciElements = new SciElement[objects.Length];
                for (int i = 0; i < objects.Length; i++)
                {
                    SciObject sciObject = objects[i];
                    // A single non-element aborts the whole selection; no partial list is kept.
                    if (!(sciObject is SciElement))
                    {
                        throw new DeleteParameters.BadObjectException();
                    }
                    sciElements[i] = (SciElement)sciObject;
                    if (!isLegalObject(sciElements[i]))
                    {
                        throw new DeleteParameters.BadObjectException();
                    }
                    // Read-only is checked after legality, so an illegal read-only element throws
                    // BadObjectException.
                    if (sciElements[i].isReadOnly())
                    {
                        throw new DeleteParameters.ReadOnlyObjectException();
                    }
                }
                return sciElements;
            }
            return null;
        }

        /// 
        /// <summary>  * Constructor of delete parameters.
        /// *
        /// </summary>
        /// <param name="file">Sci file.
        /// 
        /// </param>
        /// <param name="selStart">Cursor start position.
        /// </param>
        /// <param name="selEnd">Cursor end position.
        /// </param>
        /// <throws>  BadObjectException </throws>
        /// <throws>  ReadOnlyObjectException </throws>
        /// <summary>@since Together4-VS
        /// </summary>
        public DeleteParameters(SciFile file, int selStart, int selEnd)
        {
            RefactoringInvocationContext context = new RefactoringInvocationContext(file, selStart, selEnd);
            SciObject[] objects = RefactoringUtils.getSciObjectsFromContext(context);
            // Validation errors propagate out of the constructor as BadObjectException or
            // ReadOnlyObjectException.
            this.elementsToDelete = convertSciObjectArray(objects);

        }

        /* getProject */
        public override SciProject getProject()
        {
            // Uses the first element's project and assumes the selection is non-empty.
            return elementsToDelete[0].getProject();
        }

        /// 
        /// <summary>
        /// <see cref="elementsToDelete"/></summary>
        /// 
        public virtual SciElement[] getElementsToDelete()
        {
            return elementsToDelete;
        }

        /// 
        /// <summary>  * Gets the search results.
        /// *
        /// </summary>
        /// <returns> DeleteSearchResults
        /// </returns>
        /// 
        public virtual DeleteSearchResults getSearchResults()
        {
            return searchResults;
        }

        /// 
        /// <summary>  * Sets search results.
        /// *
        /// </summary>
        /// <param name="searchResults">Search results.
        /// </param>
        ///
		public virtual void setSearchResults(DeleteSearchResults searchResults)
		{
			this.searchResults = searchResults;
		}
    }
}
