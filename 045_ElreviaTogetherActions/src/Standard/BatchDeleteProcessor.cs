/*
 * Runs the delete step of a batch operation on one element and reports the outcome as a
 * BatchActionResult. ProcessElement asks the element whether it may be deleted before deleting it.
 * Any exception from either call is caught here and reported as Skip instead of propagating.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils.Batch;

namespace Elrevia.Together.Actions.Standard
{
    internal class BatchDeleteProcessor : BatchActionProcessor
    {
        #region Constructors ///////////////////////////////////////////////////
        /// <code>BatchDeleteProcessor</code> constructor ///
        public BatchDeleteProcessor()
        {
        }
        #endregion // Constructors //////////////////////////////////////////////

        #region IBatchActionProcessor Members //////////////////////////////////
        /// <summary>
        /// Deletes the element passed as parameter.
        /// </summary>
        /// <param name="objElement">The element to delete.</param>
        /// <returns>The <code>BatchActionResult</code> of the operation.</returns>
        public BatchActionResult ProcessElement(Element objElement)
        {
            // Skip is the default, so only a delete that returns without throwing turns the result
            // into Success.
            BatchActionResult result = BatchActionResult.Skip;

            try
            {
                // A null element throws here and is caught below, which gives Skip.
                if (objElement.canDelete())
                {
                    objElement.delete();
                    result = BatchActionResult.Success;
                }
                else
                    result = BatchActionResult.Skip;
            }
            catch (System.Exception)
            {
                result = BatchActionResult.Skip;
            }
            return result;
        }

        #endregion // IBatchActionProcessor Members /////////////////////////////	
    }
}
