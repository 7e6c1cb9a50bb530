/*
 * COM-visible interfaces expose a single namespace import by name and a read-only count-and-index
 * collection of imports.
 */
using System;
using System.CodeDom;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.UnitTest
{
    [Guid("3C5C376D-CD95-4FCF-8D6A-8E0D59087BB7")]
    [ComVisible(true)]
    public interface INamespaceImport
    {
        string Name { get; }
    }

    [Guid("D6F8B380-C8EE-48FE-B153-AFCC54D787A1")]
    [ComVisible(true)]
    public interface INamespaceImportCollection
    {
        int Count { get; }
        INamespaceImport this[int index] { get; }
    }
}
