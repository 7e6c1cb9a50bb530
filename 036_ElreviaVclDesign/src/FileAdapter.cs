/*
 * Presents an IFile to the interop side as an IInteropFile. Each explicit interface member
 * forwards to a protected internal method that reads or calls the wrapped FFile, so the file name,
 * load and modify times, date check, rename and save all come straight from it. FormFileOpen is
 * the only member that adds work, wrapping the form stream with a time stamp. Delphi TObject-style
 * members delegate to TObjectHelper, and the static constructor forces the Units.Interop type
 * initializer to run first.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Vcl.Design
{
	internal partial class FileAdapter : IInteropFile
	{
		/// <summary>
		/// The wrapped file; set by the constructor and read on every call, so no value is cached
		/// in this adapter.
		/// </summary>
		internal IFile FFile;
		/// <summary>
		/// The stream from FFile.FormFileOpen is wrapped in a TDatedStreamAdapter together with
		/// FFile.ModifyTime, passed as an int value read at the moment of this call.
		/// </summary>
		protected internal IStream  FormFileOpen()
		{
		IStream Result = new TDatedStreamAdapter(FFile.FormFileOpen(), FFile.ModifyTime, true);
		return Result;
		}
		IStream IInteropFile.FormFileOpen()
		{
			return FormFileOpen();
			}
		protected internal string GetFileName()
		{
		string Result = FFile.FileName;
		return Result;
		}
		string IInteropFile.GetFileName()
		{
			return GetFileName();
			}
		/// <summary>
		/// Time values pass through as int in whatever encoding IFile uses; no conversion happens
		/// here.
		/// </summary>
		protected internal int GetTimeAtLoad()
		{
		int Result = FFile.TimeAtLoad;
		return Result;
		}
		int IInteropFile.GetTimeAtLoad()
		{
			return GetTimeAtLoad();
			}
		protected internal int GetModifyTime()
		{
		int Result = FFile.ModifyTime;
		return Result;
		}
		int IInteropFile.GetModifyTime()
		{
			return GetModifyTime();
			}
		protected internal bool CheckFileDate()
		{
		bool Result = FFile.CheckFileDate();
		return Result;
		}
		bool IInteropFile.CheckFileDate()
		{
			return CheckFileDate();
			}
		protected internal void Rename([In] string NewFileName)
		{
		FFile.Rename(NewFileName);
		}
		void IInteropFile.Rename(string NewFileName)
		{
			Rename(NewFileName);
		}
		protected internal void Save()
		{
		FFile.Save();
		}
		void IInteropFile.Save()
		{
			Save();
		}
		/// <summary>
		/// Stores the file without checking it; a null file makes each member throw on first use.
		/// </summary>
		public FileAdapter([In]IFile AFile) : base()
		{
			FFile = AFile;
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		[TMethod(4u)]
		public static string ClassName(FileClass Self)
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		[TMethod(4u)]
		public static bool ClassNameIs(FileClass Self, [In] string Name)
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(FileClass Self)
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		[TMethod(4u)]
		public static System.Type ClassInfo(FileClass Self)
		{
			return global::Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		[TMethod(4u)]
		public static bool InheritsFrom(FileClass Self, ClassReference AClass)
		{
			return global::Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(FileClass Self, [In] string AName)
		{
			return global::Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(4u)]
		public static string MethodName(FileClass Self, System.Reflection.MemberInfo ACode)
		{
			return global::Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In] string AName)
		{
			return global::Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			global::Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}

		static FileAdapter()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.Interop).TypeHandle);
		}
	}

} // namespace Elrevia.Vcl.Design
