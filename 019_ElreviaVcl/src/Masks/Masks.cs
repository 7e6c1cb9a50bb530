/*
 * Matches file names against a mask: the mask text is turned into a case-insensitive regular
 * expression, and the name must be fully covered by a capture. The TMask constructor compiles that
 * expression once, and every Matches call reuses it. Both types here make sure the Masks Unit
 * type's static constructor runs before they are first used. Most other members pass their work to
 * the shared TObjectHelper or ExceptionHelper routines.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;
using Elrevia.Vcl.SysUtils;
using Elrevia.Delphi.System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Masks
{
	public partial class EMaskException : global::System.Exception
	{
		/// <summary>
		/// Returns the formatted exception rather than throwing it, so the caller must throw the
		/// result.
		/// </summary>
		public static global::System.Exception CreateFmt(EMaskException.my Self, [global::System.Runtime.InteropServices.InAttribute()] string Msg, [global::System.Runtime.InteropServices.InAttribute()] params object[] Args)
		{
			return ExceptionHelper.CreateFmt(Self, Msg, Args);
		}

		public static global::System.Exception CreateHelp(EMaskException.my Self, [global::System.Runtime.InteropServices.InAttribute()] string Msg, int AHelpContext)
		{
			return ExceptionHelper.CreateHelp(Self, Msg, AHelpContext);
		}

		/// <summary>
		/// Unlike CreateFmt, Args is not params here, so the arguments must be passed as an
		/// explicit object array.
		/// </summary>
		public static global::System.Exception CreateFmtHelp(EMaskException.my Self, [global::System.Runtime.InteropServices.InAttribute()] string Msg, [global::System.Runtime.InteropServices.InAttribute()] object[] Args, int AHelpContext)
		{
			return ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext);
		}

		public int HResult()
		{
			return ExceptionHelper.HResult(this);
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: global::Elrevia.Delphi.TAliasTypeAttribute(typeof(global::Elrevia.Delphi.TClass))]
		public global::Elrevia.Delphi.ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		/// <summary>
		/// The class-level queries from here through MethodName are static, take the instance as
		/// Self, and each forwards to the TObjectHelper routine of the same name.
		/// </summary>
		public static string ClassName(EMaskException.my Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(EMaskException.my Self, [global::System.Runtime.InteropServices.InAttribute()] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[return: global::Elrevia.Delphi.TAliasTypeAttribute(typeof(global::Elrevia.Delphi.TClass))]
		public static global::Elrevia.Delphi.ClassReference ClassParent(EMaskException.my Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		public static global::System.Type ClassInfo(EMaskException.my Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(EMaskException.my Self, global::Elrevia.Delphi.ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static global::System.Reflection.MemberInfo MethodAddress(EMaskException.my Self, [global::System.Runtime.InteropServices.InAttribute()] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(EMaskException.my Self, global::System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([global::System.Runtime.InteropServices.InAttribute()] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		/// <summary>
		/// Message is passed by reference, so the helper may replace the object the caller holds.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Forces the Masks Unit initialization to run before this type is used;
		/// RunClassConstructor does nothing if it has already run.
		/// </summary>
		static EMaskException()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Masks.Unit).TypeHandle);
		}

		public EMaskException()
			: base()
		{
		}

		public EMaskException(string message) : base(message)
		{
		}

		public EMaskException(string message, global::System.Exception innerException) : base(message, innerException)
		{
		}

	}

	public partial class TMask : global::System.IDisposable
	{
		/// <summary>
		/// Compiled once per TMask and reused by every Matches call.
		/// </summary>
		internal global::System.Text.RegularExpressions.Regex regex = null;

		protected internal bool Disposed_ = false;

		/// <summary>
		/// MaskToRegex turns the mask into a pattern, and IgnoreCase makes letter case irrelevant;
		/// a pattern the regex engine rejects makes this constructor throw.
		/// </summary>
		public TMask([global::System.Runtime.InteropServices.InAttribute()] string MaskValue)
		{
			this.regex = new System.Text.RegularExpressions.Regex(global::Elrevia.Vcl.Masks.Unit.MaskToRegex(MaskValue), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
		}

		/// <summary>
		/// A second call does nothing, because Disposed_ stays true after the first.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				global::Elrevia.Delphi.TObjectHelper.Free(this.regex);
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Returns true only when some capture of the first regex match equals the whole Filename
		/// under SameText. For example, with the name notes.txt, a match covering notes.txt
		/// succeeds. A match of only tes.txt leaves every capture shorter than the name, so the
		/// result is false.
		/// </summary>
		public bool Matches([global::System.Runtime.InteropServices.InAttribute()] string Filename)
		{
			int
				groupIndex = 0,
				captureIndex = 0;

			global::System.Text.RegularExpressions.Group
				group = null;

			global::System.Text.RegularExpressions.Capture
				capture = null;

			bool
				result = false;

			System.Text.RegularExpressions.GroupCollection
				groups = null;

			// With no match, Groups still holds group 0 with Success false, so the loops find
			// nothing and the result stays false.
			global::System.Text.RegularExpressions.Match match = regex.Match(Filename);
			groups = match.Groups;

			for (groupIndex = 0; groupIndex <= (groups.Count - 1); groupIndex++)
			{
				group = groups[groupIndex];

				if (group.Success)
				{
					for (captureIndex = 0; captureIndex <= (group.Captures.Count - 1); captureIndex++)
					{
						capture = group.Captures[captureIndex];

						if (global::Elrevia.Vcl.Units.SysUtils.SameText(capture.Value, Filename))
						{
							result = true;
							break;
						}
					}

					// The inner break leaves only the capture loop, so this break is what stops
					// the group loop once a capture has matched.
					if (result)
					{
						break;
					}
				}
			}

			return result;
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: global::Elrevia.Delphi.TAliasTypeAttribute(typeof(global::Elrevia.Delphi.TClass))]
		public global::Elrevia.Delphi.ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(TMask.mz Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(TMask.mz Self, [global::System.Runtime.InteropServices.InAttribute()] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[return: global::Elrevia.Delphi.TAliasTypeAttribute(typeof(global::Elrevia.Delphi.TClass))]
		public static global::Elrevia.Delphi.ClassReference ClassParent(TMask.mz Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		public static global::System.Type ClassInfo(TMask.mz Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(TMask.mz Self, global::Elrevia.Delphi.ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static global::System.Reflection.MemberInfo MethodAddress(TMask.mz Self, [global::System.Runtime.InteropServices.InAttribute()] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(TMask.mz Self, global::System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([global::System.Runtime.InteropServices.InAttribute()] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		static TMask()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Vcl.Masks.Unit).TypeHandle);
		}

	}

}
