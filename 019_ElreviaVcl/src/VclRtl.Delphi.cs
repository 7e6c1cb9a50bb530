namespace Elrevia.Vcl
{
	using System;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Vcl.Units;
	using Elrevia.Vcl.Classes;
	using TClass = Elrevia.Delphi.ClassReference;

	// A second translation of the Classes unit's TFileStream, which src/Classes/TFileStream.cs
	// declares in Elrevia.Vcl.Classes on the TCLRStreamWrapper there; that one is built.
#if false
	[TUnitName("Elrevia.Vcl.Classes")]
	public class TFileStream : TCLRStreamWrapper
	{
		public TFileStream([In] String AFileName, UInt16 Mode) : this(AFileName, Mode, (UInt32)(0))
		{
		}

		public TFileStream([In] String AFileName, UInt16 Mode, UInt32 Rights) : base(default(System.IO.Stream))
		{
			System.IO.FileAccess LFileAccess = default(System.IO.FileAccess);
			System.IO.FileShare LFileShare = default(System.IO.FileShare);
			System.IO.FileMode LFileMode = default(System.IO.FileMode);
			// 65535 always creates or truncates the file and opens it read-write. Its bits 4 to 7
			// are all set, so sharing falls to the default below and is ReadWrite.
			if (Mode == 65535)
			{
				LFileMode=System.IO.FileMode.Create;
				LFileAccess=System.IO.FileAccess.ReadWrite;
			}
			else
			{
				LFileMode=System.IO.FileMode.Open;
				// Only the low four bits pick access: 1 is write, 2 is read-write, and every other
				// value, 0 included, is read.
				switch (Mode & 15)
				{
					case 1:
						LFileAccess=System.IO.FileAccess.Write;
						break;
					case 2:
						LFileAccess=System.IO.FileAccess.ReadWrite;
						break;
					default:
						LFileAccess=System.IO.FileAccess.Read;
						break;
				}
			}
			// Bits 4 to 7 pick sharing. For example, Mode 34 gives 34 & 15 = 2 (ReadWrite) and 34
			// & 240 = 32 (FileShare.Read). Unknown values, 0 included, share read-write.
			switch (Mode & 240)
			{
				case 32:
					LFileShare=System.IO.FileShare.Read;
					break;
				case 48:
					LFileShare=System.IO.FileShare.Write;
					break;
				case 64:
					LFileShare=System.IO.FileShare.ReadWrite;
					break;
				case 16:
					LFileShare=System.IO.FileShare.None;
					break;
				default:
					LFileShare=System.IO.FileShare.ReadWrite;
					break;
			}
			// If opening throws, FFileName stays unset.
			FHandle = new System.IO.FileStream(AFileName, LFileMode, LFileAccess, LFileShare);
			FFileName = AFileName;
		}

		/// <summary>
		/// A stream wrapped this way leaves FileName null.
		/// </summary>
		public TFileStream(System.IO.Stream AHandle) : base(AHandle)
		{
		}

		[Browsable(false)]
		public string FileName
		{
			get
			{
				string Result = FFileName;
				return Result;
			}
		}

		/// <summary>
		/// Forces the Classes unit's initialisation to run before any TFileStream is used.
		/// </summary>
		static TFileStream()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Vcl.Units.Classes).TypeHandle);
		}

		private String FFileName;
	}
#endif

	[TUnitName("Elrevia.Vcl.Classes")]
	public partial class TComponentEnumerator
	{
		public System.ComponentModel.Component GetCurrent()
		{
			return TComponentHelper.get_Components(FComponent, FIndex);
		}

		public bool MoveNext()
		{
			// The count is read on every call, so children added or removed during the walk move
			// the end. With no children this returns false at once.
			bool Result = FIndex < TComponentHelper.get_ComponentCount(FComponent) - 1;
			if (Result)
			{
				FIndex++;
			}
			return Result;
		}

		[Browsable(false)]
		public System.ComponentModel.Component Current
		{
			get
			{
				return GetCurrent();
			}
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(TClass))]
		public TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		[TMethod(4u)]
		public static string ClassName(TComponentEnumerator.MetaClass Self)
		{
			return TObjectHelper.ClassName((TClass)Self);
		}

		[TMethod(4u)]
		public static bool ClassNameIs(TComponentEnumerator.MetaClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((TClass)Self, Name);
		}

		[TMethod(4u)]
		[return: TAliasType(typeof(TClass))]
		public static TClass ClassParent(TComponentEnumerator.MetaClass Self)
		{
			return TObjectHelper.ClassParent((TClass)Self);
		}

		[TMethod(4u)]
		public static System.Type ClassInfo(TComponentEnumerator.MetaClass Self)
		{
			return TObjectHelper.ClassInfo((TClass)Self);
		}

		[TMethod(4u)]
		public static bool InheritsFrom(TComponentEnumerator.MetaClass Self, TClass AClass)
		{
			return TObjectHelper.InheritsFrom((TClass)Self, AClass);
		}

		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TComponentEnumerator.MetaClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((TClass)Self, AName);
		}

		[TMethod(4u)]
		public static string MethodName(TComponentEnumerator.MetaClass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName((TClass)Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		public TComponentEnumerator(System.ComponentModel.Component AComponent)
		{
			// Starting at -1 makes the first MoveNext land on child 0.
			FIndex = -1;
			FComponent = AComponent;
		}

		static TComponentEnumerator()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes.Unit).TypeHandle);
		}

		internal int FIndex;
		internal System.ComponentModel.Component FComponent;
	}
}
