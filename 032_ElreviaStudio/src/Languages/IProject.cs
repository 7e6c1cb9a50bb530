/*
 * Declares the COM-visible view of a project that a language receives: an integer identity, file
 * change notification, model synchronization and lookups of code DOM files and comments.
 */
using Elrevia.Studio.ToolsAPI;
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.Languages
{
  /// <summary>
  /// A project as seen by a language
  /// </summary>
  [Guid("BF4941E6-EDBD-47BD-8839-B404170740F4")]
  [ComVisible(true)]
  [CLSCompliant(false)]
  public interface IProject
  {
    int Ident {get;}

    void FileChanged(string fileName);
    object GetInternalProject();
    void SynchronizeModel();
    IOTACodeDomFile GetDomFile(string filename);
    IOTACodeDomFile GetDomFile(IOTAModule module);
    IComments GetFileComments();
    Elrevia.SCI.SciProject GetSciProject();
  }
}
