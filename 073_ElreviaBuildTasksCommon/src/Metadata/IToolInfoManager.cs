/*
 * Produces tool metadata through COM in three ways: from a named resource in an assembly file,
 * from a task class in an assembly file, or by looking it up with a tool key.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.CodeDom.Compiler;

namespace Elrevia.Build.Tasks.Common.Metadata
{
    [ComVisible(true)]
    [Guid("A8AFD5E4-D515-4a24-A924-BDBE73BD240C")]
    public interface IToolInfoManager
    {
        IToolMetadata LoadFromResource(string assemblyFilename, string resourceName);
        IToolMetadata LoadFromAssembly(string assemblyFilename, string taskClassname);
        IToolMetadata GetMetadata(string toolKey);

    }
}
