/*
 * COM-visible interfaces describe one method parameter by name, type name and an integer
 * Direction, and a read-only count-and-index collection of parameters.
 */
using System;
using System.CodeDom;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.UnitTest
{
    #region Method Parameter Collection

    [Guid("F43B5A63-68DC-4959-83D3-5E7227859D7C")]
    [ComVisible(true)]
    public interface IMethodParam
    {
        string Name { get; }
        string TypeName { get; }
        int Direction { get; }
    }

    [Guid("DF68F58B-99A2-4B1D-9A60-27BA644C78AF")]
    [ComVisible(true)]
    public interface IMethodParamCollection
    {
        int Count { get; }
        IMethodParam this[int index] { get; }
    }
    #endregion
}
