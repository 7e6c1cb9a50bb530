/*
 * COM-visible settings used to build a test project: template file, extension, project type,
 * references, namespace and whether assembly info is needed.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace Elrevia.Studio.UnitTest
{
    [Guid("F3C40A20-001B-408C-B818-A2B91091617D")]
    [ComVisible(true)]
    public interface IUnitTestProjectOptions
    {
        string TemplateFile { get; set; }

        string ProjectExtension { get; set; }

        string ProjectType { get; set; }
    
        string References { get; set; }

        string ProjectNamespace { get; set; }

        bool NeedsAssemblyInfo { get; set; }
    }
}
