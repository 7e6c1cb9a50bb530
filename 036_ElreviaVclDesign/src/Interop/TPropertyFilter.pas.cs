/*
 * Matches property names against a wildcard pattern that is turned into a regular expression once,
 * in the constructor. An empty or null pattern leaves no regex, so that filter accepts every name.
 * Match is virtual and takes the design object and property as well, though this class looks only
 * at the name.
 */
namespace Elrevia.Vcl.Design.Interop {
	using System;
	using System.Text;
	using System.Text.RegularExpressions;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using Elrevia.Delphi;
	using Elrevia.Delphi.System;
	using Elrevia.Vcl.SysUtils;
	using Elrevia.Vcl.TypInfo;
	using Elrevia.Vcl.Classes;
	using Elrevia.Vcl.Graphics;
	using Elrevia.Vcl.Controls;
	using Elrevia.Vcl.Dialogs;
	using Elrevia.Vcl.Forms;
	using Elrevia.Vcl.Contnrs;
	using Elrevia.Studio.Interop;
	using Elrevia.Studio.ToolsAPI;
	using Elrevia.Vcl.Design.DesignIntf;
	
	internal partial class TPropertyFilter: /*System.Object*/ System.IDisposable {
		
		/// <summary>
		/// Translates the pattern one character at a time: '?' becomes '.', '*' becomes \w*, and
		/// ASCII letters, digits and '_' are copied as they are. For example, "Font*" becomes
		/// ^Font\w*$. Any other character, such as '.' or a space, throws.
		/// </summary>
		public TPropertyFilter([System.Runtime.InteropServices.In] string APropertyName) {
			if (!string.IsNullOrEmpty(APropertyName)) {
				StringBuilder LRegEx = new StringBuilder();
				int tmpLcv1 = APropertyName.Length;
				int tmpLcv0 = 1;
				if (tmpLcv0 <= tmpLcv1) {
					tmpLcv1 += 1;
					do {
						if (APropertyName[(tmpLcv0 - 1)] == '?') LRegEx.Append('.'); else if (APropertyName[(tmpLcv0 - 1)] == '*') LRegEx.Append("\\w*"); else {
							char tmpCase0 = APropertyName[(tmpLcv0 - 1)];
							// The bounds '[' and '{' are the characters just past 'Z' and 'z', so
							// this test accepts exactly A–Z, a–z, 0–9 and '_'.
							if ((tmpCase0 >= '0') && (tmpCase0 <= '9') || (tmpCase0 >= 'A') && (tmpCase0 < '[') || ((tmpCase0 == '_') || (tmpCase0 >= 'a') && (tmpCase0 < '{'))) {
								LRegEx.Append(APropertyName[(tmpLcv0 - 1)]);
							} else {
								// The message includes the whole pattern, and the throw stops
								// construction, so no filter with a partly built regex is
								// returned.
								throw ExceptionHelper.CreateFmt(Elrevia.Delphi.Units.System.GetClassReference(typeof(System.Exception).TypeHandle), Elrevia.Delphi.Units.System.LoadResString(typeof (Unit), "Elrevia.Vcl.Design.Interop:sInvalidCategoryWildcard"), new object[]{APropertyName});
							}
						}
						tmpLcv0 += 1;
					} while (tmpLcv0 != tmpLcv1);
				}
				// The pattern is anchored, so it must match the whole name: "Col?r" does not
				// accept "BackColor". Matching ignores case, and ECMAScript mode limits \w to
				// ASCII word characters.
				this.FRegEx = new Regex("^" + LRegEx.ToString() + "$", (RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.ECMAScript));
			}
		}
		
		/// <summary>
		/// Disposed_ keeps FRegEx from being freed twice.
		/// </summary>
		public virtual void Dispose() {
			if (!this.Disposed_) {
				TObjectHelper.Free(this.FRegEx);
				this.Disposed_ = true;
			}
		}
		
		public virtual bool Match([System.Runtime.InteropServices.In] string APropertyName, [System.Runtime.InteropServices.In] Elrevia.Vcl.Design.DesignIntf.IDesignObject DesignObject, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue(null)] Elrevia.Vcl.Design.DesignIntf.IProperty AProperty) {
			// Returns true when there is no regex, or when the regex matches the whole name. If a
			// regex is set and the name is null, Regex.Match throws ArgumentNullException.
			return !((this.FRegEx != null) && !this.FRegEx.Match(APropertyName).Success);
		}
		
		public void Free() {
			TObjectHelper.Free(this);
		}
		
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
		public Elrevia.Delphi.ClassReference ClassType() {
			return TObjectHelper.ClassType(this);
		}
		
		public static string ClassName(Elrevia.Delphi.ClassReference Self) {
			return TObjectHelper.ClassName(Self);
		}
		
		public static bool ClassNameIs(Elrevia.Delphi.ClassReference Self, [System.Runtime.InteropServices.In] string Name) {
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
		public static Elrevia.Delphi.ClassReference ClassParent(Elrevia.Delphi.ClassReference Self) {
			return TObjectHelper.ClassParent(Self);
		}
		
		public static Type ClassInfo(Elrevia.Delphi.ClassReference Self) {
			return TObjectHelper.ClassInfo(Self);
		}
		
		public static bool InheritsFrom(Elrevia.Delphi.ClassReference Self, Elrevia.Delphi.ClassReference AClass) {
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		public static MemberInfo MethodAddress(Elrevia.Delphi.ClassReference Self, [System.Runtime.InteropServices.In] string AName) {
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		public static string MethodName(Elrevia.Delphi.ClassReference Self, MemberInfo ACode) {
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([System.Runtime.InteropServices.In] string AName) {
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Null means no pattern was given, and Match then accepts every name.
		/// </summary>
		protected Regex FRegEx;
		
		protected internal bool Disposed_;
		
		static TPropertyFilter() {
			RuntimeHelpers.RunClassConstructor(typeof (Unit).TypeHandle);
		}
	}
}
