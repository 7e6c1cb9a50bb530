/*
 * Enumerator over projects that also gives the current item typed as IIdeProject.
 */
using System.Collections;

namespace Elrevia.Together.OpenAPI3.IDECore.Project
{
    public interface IIdeProjectEnumerator : IEnumerator
    {
        IIdeProject CurrentProject
        {get;}
    }
}
