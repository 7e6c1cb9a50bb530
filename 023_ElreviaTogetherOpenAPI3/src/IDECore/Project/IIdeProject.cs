/*
 * Wraps an IDE project on top of PlatformProject, exposing the native project object, its Together
 * project data, its folder and its root namespace. It also includes, excludes, renames and deletes
 * files and folders, tests whether a file belongs to the project and reports whether the project
 * is saved.
 */
using System;
using VFS;
namespace Elrevia.Together.OpenAPI3.IDECore.Project
{
    public interface IIdeProject : PlatformProject
    {
        Object NativeProject
        {get;}

        ITGProject TGProject
        {get;}

        String Folder
        {get;}

        string ModelSupportRoot
        { get; }

        bool Contains(String sFileName);

        String RootNamespace
        {get;}

        void IncludeFile(String file);

        void IncludeFile(String parent, String file);

        void ExcludeFile(String file);

        void RenameFile(String oldPath, String newName);

        void RenameFolder(String oldPath, String newName);

        void DeleteFolder(String path);

        void DeleteFile(String file);

        void IncludeFolder(String folder);

        bool ExcludeFolder(String sFolder);

        bool IsSaved
        {get;}
    }
}
