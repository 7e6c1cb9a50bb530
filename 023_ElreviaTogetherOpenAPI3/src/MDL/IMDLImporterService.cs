/*
 * Runs an MDL or MDX import from a project file into a destination folder using a template file,
 * and returns a string.
 */
using System;

namespace Elrevia.Together.OpenAPI3.MDL
{
    public interface IMDLImporterService
    {
        String RunMDLImport(String projectFileName, String destinationFolder, String templateFilePath);
        String RunMDXImport(String projectFileName, String destinationFolder, String templateFilePath);
    }
}
