using System;

namespace VFS
{
	/// <summary>
	/// A folder of a project: the files and folders under it, and the making of new ones there.
	/// </summary>
	public interface PlatformFolder : PlatformEntity
	{
		System.Collections.IEnumerable Files{get;}
		System.Collections.IEnumerable Folders{get;}

		PlatformFile CreateFile(string name);
		PlatformFolder CreateFolder(string relativePath);
	}
}
