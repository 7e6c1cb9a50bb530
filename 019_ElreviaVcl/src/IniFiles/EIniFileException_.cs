/*
 * Declares an exception type whose instance and static members pass their work to
 * SysUtils.ExceptionHelper and TObjectHelper, handing over either this instance or a Self
 * argument. Static members take Self because they act on a class-level value rather than on an
 * existing exception. The type initializer makes sure Unit's static setup has run first.
 */
namespace Elrevia.Vcl.IniFiles
{
	using System.Reflection;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using SysUtils;
	using Unit = Elrevia.Vcl.IniFiles.Unit;
	
	public partial class EIniFileException : System.Exception
	{
		/// <summary>
		/// Returns the exception that the helper builds instead of throwing it, so the caller must
		/// throw it.
		/// </summary>
		public static System.Exception CreateFmt(mt Self, [In]string Msg, [In]params  object[] Args) => SysUtils.ExceptionHelper.CreateFmt(Self, Msg, Args);
		public static System.Exception CreateHelp(mt Self, [In]string Msg, int AHelpContext) => SysUtils.ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
		public static System.Exception CreateFmtHelp(mt Self, [In]string Msg, [In]object[] Args, int AHelpContext) => SysUtils.ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
		/// <summary>
		/// The new modifier hides the HResult inherited from System.Exception, so code using the
		/// base type still reaches the original member.
		/// </summary>
		public new int HResult() => SysUtils.ExceptionHelper.HResult(this);
		public void Free() => TObjectHelper.Free(this);
		[return: TAliasTypeAttribute(typeof(TClass))]
		public ClassReference ClassType() => TObjectHelper.ClassType(this);
		public static string ClassName(mt Self) => TObjectHelper.ClassName(Self);
		public static bool ClassNameIs(mt Self, [In]string Name) => TObjectHelper.ClassNameIs(Self, Name);
		[return: TAliasTypeAttribute(typeof(TClass))]
		public static ClassReference ClassParent(mt Self) => TObjectHelper.ClassParent(Self);
		public static System.Type ClassInfo(mt Self) => TObjectHelper.ClassInfo(Self);
		public static bool InheritsFrom(mt Self, ClassReference AClass) => TObjectHelper.InheritsFrom(Self, AClass);
		public static MemberInfo MethodAddress(mt Self, [In]string AName) => TObjectHelper.MethodAddress(Self, AName);
		public static string MethodName(mt Self, MemberInfo ACode) => TObjectHelper.MethodName(Self, ACode);
		public object FieldAddress([In]string AName) => TObjectHelper.FieldAddress(this, AName);
		public void Dispatch(ref object Message) => TObjectHelper.Dispatch(this, ref Message);
		
		static EIniFileException()
		{
			// RunClassConstructor runs Unit's static constructor at most once, so it has finished
			// before this class's first use.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		public EIniFileException()
		{
		}
		public EIniFileException(string message) : base(message)
		{
		}
		public EIniFileException(string message, System.Exception innerException) : base(message, innerException)
		{
		}
	}
}
