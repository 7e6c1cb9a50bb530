/*
 * COM-visible interfaces describe one parsed class or interface declaration, with its namespace
 * name and its methods, and a read-only indexed collection of such declarations.
 */
using System;
using System.Runtime.InteropServices;
using System.CodeDom;
namespace Elrevia.Studio.UnitTest
{
    [Guid("3E93BFFC-3316-4A8A-98BE-76B297D1E73A")]
    [ComVisible(true)]
    public interface IClassDecl : ITestableCodeObject
    {
        string ClassNamespace { get; }

        IMethodDeclCollection Methods { get; }
    }

    [Guid("27020001-CE32-49C5-96EA-2E66922FC6FC")]
    [ComVisible(true)]
    public interface IClassDeclCollection
    {
        int Count { get; }

        IClassDecl this[int index] { get; }
    }
}
