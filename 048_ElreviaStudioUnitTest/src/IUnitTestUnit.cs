/*
 * COM-visible view of a parsed source unit, exposing its class declarations and namespace imports.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.UnitTest
{
    [Guid("68AF2AE6-3EEF-4F7C-B80F-A09DF3CFBD7F")]
    [ComVisible(true)]
    public interface IUnitTestUnit
    {
        IClassDeclCollection Classes { get; }

        INamespaceImportCollection Imports { get; }
    }
}
