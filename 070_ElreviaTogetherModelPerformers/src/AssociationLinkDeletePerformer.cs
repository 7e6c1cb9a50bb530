/*
 * Deletes an association link by deleting the code element found in its Client role. It asks that
 * element's CanDelete first and turns a thrown exception into false. DoCanDelete accepts every
 * request without checking anything.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;
 
 
 
namespace Elrevia.Together.ModelPerformers
{
    public class AssociationLinkDeletePerformer : Basics.SciDeletePerformer
    {
        #region Overriden methods from SciDeletePerformer

        protected override bool DoCanDelete(Element objElement)
        {
            return true;
        }

        protected override bool DoDelete(Element objElement)
        {
            bool bRetVal = true;
            // If no Client code element is found, nothing is deleted and the result stays true.
            SCI.SciElement objClient = Basics.SciUtils.FindCodeParticipant(objElement, "Client");
            if (objClient != null)
            {
                bRetVal = objClient.CanDelete();
                if (bRetVal)
                {
                    try
                    {
                        objClient.Delete();
                    }
                    catch
                    {
                        bRetVal = false;
                    }
                }
            }
            return bRetVal;
        }

        #endregion
    }
}
