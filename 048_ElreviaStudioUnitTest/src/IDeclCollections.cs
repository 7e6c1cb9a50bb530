/*
 * COM-visible interfaces describe a method declaration by its parameters, return type, overload
 * index and signature, and a read-only indexed collection of such methods; each method is also a
 * testable code object.
 */
using System;
using System.Runtime.InteropServices;
namespace Elrevia.Studio.UnitTest
{
    #region Method Decl Collection

    [Guid("E478CA7A-BA97-43AB-BCA5-4CB8B2B69927")]
    [ComVisible(true)]
    public interface IMethodDecl : ITestableCodeObject
    {
        IMethodParamCollection Parameters { get; }
        string ReturnType { get; }
        int OverloadIndex { get; }
        string Signature { get; }
    }

    [Guid("727A763F-6BDF-47AB-8071-83142AB9CC3B")]
    [ComVisible(true)]
    public interface IMethodDeclCollection
    {
        int Count { get; }
        IMethodDecl this[int index] { get; }
    }
    #endregion
}
