/*
 * Creates TStringsFileSystem objects, an IOTAFileSystem implementation, through a class reference
 * that keeps one shared instance in amu and builds file-system objects with no arguments.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.ToolsAPI;

namespace Elrevia.Vcl.Design
{
	[TUnitName("Elrevia.Vcl.Design.StFilSys")]
	public partial class TStringsFileSystem : Elrevia.Studio.ToolsAPI.IOTAFileSystem, System.IDisposable
	{
		[CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public partial class FileSystemClassRef : Elrevia.Delphi.ClassReference
		{
			public FileSystemClassRef() :
				base()
			{
				FInstanceTypeHandle = typeof(TStringsFileSystem).TypeHandle;
			}
			
			static FileSystemClassRef()
			{
				amu = new TStringsFileSystem.FileSystemClassRef();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TStringsFileSystem).TypeHandle);
			}
			
			/// <summary>
			/// Each call makes a new TStringsFileSystem, so any state inside one object is not
			/// shared with objects from earlier calls.
			/// </summary>
			public virtual object CreateInstance()
			{
				object b = new TStringsFileSystem();
				return b;
			}
		}
	}
}
