/*
 * A set of IDE projects that can be counted, searched by name, and read both through an enumerator
 * and as an ICollection.
 */
using System;
using System.Collections;

namespace Elrevia.Together.OpenAPI3.IDECore.Project
{
    public interface IIdeProjectGroup
    {
        int ProjectCount
        {get;}

        IIdeProject GetProject(String name);

        bool ContainsProject(String name);

        IIdeProjectEnumerator ProjectEnumerator
        {get;}

        ICollection Projects
        {get;}
    }
}
