/*
 * Base delete performer that maps model deletion onto the code element found by
 * SciUtils.FindCodeElement. Elements whose metaclass is Project are accepted and reported as
 * deleted without touching code. Any other element can be deleted only if a code element exists,
 * its project is not a library, and it reports CanDelete. Delete skips elements already marked
 * Deleted and turns an exception into false.
 */
using System;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.SCI;

namespace Elrevia.Together.ModelPerformers.Basics
{
    public class SciDeletePerformer : BasicDeletePerformer
    {
        #region Overriden methods from BasicDeletePerformer

        protected override bool CanDelete(Entity objElement)
        {
            bool bRetVal = false;
            if ("Project".Equals(objElement.getUniqueName().getMetaclass()))
            {
                bRetVal = true;
                return bRetVal;
            }
            // Without a code element, CanDelete stays false.
            SciElement codeElement = SciUtils.FindCodeElement(objElement);
            if (codeElement != null)
            {
                bRetVal = ((codeElement.Project.Kind != SciProjectKind.Library) && codeElement.CanDelete());
            }
            return bRetVal;
        }

        protected override bool Delete(Entity objElement)
        {
            bool bRetVal = true;
            if ("Project".Equals(objElement.getUniqueName().getMetaclass()))
            {
                bRetVal = true;
                return bRetVal;
            }
            // An element with no code counterpart, or one already Deleted, still counts as deleted
            // successfully.
            SciElement codeElement = SciUtils.FindCodeElement(objElement);
            if (codeElement != null && !codeElement.Deleted)
            {
                try
                {
                    codeElement.Delete();
                }
                catch (Exception)
                {
                    bRetVal = false;
                }
            }
            return bRetVal;
        }

        #endregion
    }
}
