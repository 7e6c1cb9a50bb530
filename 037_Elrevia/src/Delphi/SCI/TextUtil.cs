using System;
using System.Collections;
using System.Runtime.CompilerServices;
using Elrevia.SCI;

namespace Elrevia.Delphi.SCI {
	/// <summary>
	///  parsing helper methods
	/// </summary>
	internal class ParseHelper {
		// the index of the last occurence of the end token.
		// the start location of the node that represents 
		// the end of the node!
		public static int GetPositionBeforeLastEnd(Node node, string nodeText)
		{
			// convert to upper case.
			nodeText = nodeText.ToUpper();
			// create the token string.
			string endText = Scanner.TokenToStr('\u0093');
			// search for the last occurence of the end token
			int endTextIndex = nodeText.LastIndexOf(endText);
			// endTextIndex -1 to get the very last loc.
			return node.startLoc + endTextIndex -1;
		}


		// replaces the class name in the method implementation 
		// header with the new name.
		public static string ReplaceMethodImplementationClassName(string newName, string implTextWithOldClass, SciTextPositions nameRange) 
		{
			string result = "";
			// A start of 0 or less keeps no leading text. Replacing "TOld" at 10..14 in "procedure
			// TOld.Run;" with "TNew" gives "procedure TNew.Run;".
			if (nameRange.StartOffset > 0) 
			{
				result += implTextWithOldClass.Substring(0, nameRange.StartOffset);
			}
			result += newName;
			result += implTextWithOldClass.Substring(nameRange.EndOffset);
			return result;
		}
	}

	/// <summary>
	/// helper class for source changes
	/// </summary>
	internal class TextHelper {
		public const string CRLF = "\r\n";
		public const string SPACE = " ";
		public const string TAB = "\t";

		// source
		private SourceObject obj;

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="obj">the source on which should be worked</param>
		public TextHelper(SourceObject obj) {
			this.obj = obj;
		}

		// gets the updater which should be used
		private Elrevia.Studio.CodeUpdater getUpdater() {
			return obj.GetProject().GetCodeUpdater();
		}

		//- methods for text pasting

		/// <summary>
		/// inserts text into the source code
		/// </summary>
		/// <param name="offset">where the text should be inserted</param>
		/// <param name="text">the text which should be inserted</param>
		public void Paste(int offset, string text) {
			// A negative offset or null text is ignored.
			if (offset < 0 || text == null) {
				return;
			}
			using (obj.Project.BeginSourceParsing()) {
				getUpdater().Add(offset, text);
			}
		}

		/// <summary>
		/// inserts text into the source code. The code ist NOT committed.
		/// </summary>
		/// <param name="offset">where the text should be inserted</param>
		/// <param name="text">the text which should be inserted</param>
		public void PasteNoCommit(int offset, string text) {
			if (offset < 0 || text == null) {
				return;
			}
			// No parsing session is opened here; committing is left to the caller.
			Elrevia.Studio.CodeUpdater upd = getUpdater();
			upd.Add(offset, text);
		}

		// removes the text of a node
		private void replaceNode(Node node, bool includeMark) {
			Elrevia.Studio.CodeUpdater upd = getUpdater();

			int start;
			if (includeMark) {
				// markLoc is used so the deletion also removes the text before the node proper.
				start = node.markLoc;
			}
			else {
				start = node.startLoc;
			}

			upd.Delete(start, node.endLoc - start);
		}

		/// <summary>
		/// replaces an ast node with another text
		/// </summary>
		/// <param name="node">the node which should be replaced</param>
		/// <param name="text">the new text</param>
		public void ReplaceNode(Node node, string text) {
			Elrevia.Studio.CodeUpdater upd = getUpdater();
			// The node text is deleted first, then the new text is added at the node's old start.
			replaceNode(node, false);
			upd.Add(node.startLoc, text);
		}

		/// <summary>
		/// Selects the last SciObject in the given collection, based on
		/// offsets, textual order.
		/// </summary>
		public static SciObject SelectLastSciObjectInTextOrder(IEnumerable sciObjects) 
		{
			SciObject last = null;
			// try to select the last SciElement. 
			foreach (SciObject current in sciObjects) 
			{
				// On equal end offsets the earlier object is kept. An empty collection returns
				// null.
				if (last == null) 
				{
					last = current;
				} 
				else if (endsAfter(current, last)) 
				{
					last = current;
				}
			}
			return last;
		}

		// whether the first object ends behind the second one
		private static bool endsAfter(SciObject first, SciObject second) {
			return first.Positions.EndOffset > second.Positions.EndOffset;
		}
	}

	/// <summary>
	/// helper class for code genration
	/// </summary>
	internal class CodeGenHelper {
		// constants for generation of source code
		public const string CLASS_VAR_SECTION = "class var";

		public const string CONST_SECTION = "const";

		public const string TYPE_SECTION = "type";

		public const string INH_SECTION_START = "(";

		public const string INH_SECTION_END = ")";

		public const string INH_SEPARATOR = ",";

		public const string INH_TOBJECT = "TObject";

		public const string INH_TINTERFACEDOBJECT = "TInterfacedObject";

		public const string ST_TERMINATOR = ";";

		public const string ST_INHERITED = "inherited";

		public const string KW_BEGIN = "begin";

		public const string KW_END = "end";

		public const string KW_DESTRUCTOR = "destructor";

		public const string KW_CONSTRUCTOR = "constructor";

		/// <summary>
		/// creates a constructor declaration
		/// </summary>
		/// <param name="name">name of the constructor</param>
		/// <returns>the constructor declaration</returns>
		public static string CreateConstructorDecl(string name) {
			// For "Create" this gives "constructor Create;".
			string result = KW_CONSTRUCTOR + ' ' + name + ST_TERMINATOR;
			return result;
		}

		/// <summary>
		/// creates a destructor declaration
		/// </summary>
		/// <param name="name">name of the destructor</param>
		/// <returns>the destructor declaration</returns>
		public static string CreateDestructorDecl(string name) {
			string result = KW_DESTRUCTOR + ' ' + name + ST_TERMINATOR;
			return result;
		}

		/// <summary>
		/// creates a constructor implementation
		/// </summary>
		/// <param name="name">name of the constructor</param>
		/// <returns>the constructor implementation</returns>
		public static string CreateConstructorImpl(string name) {
			// For "Create" this gives "constructor Create;", then begin, "inherited;" and "end;",
			// each on its own line.
			string result = KW_CONSTRUCTOR + ' ' + name + ST_TERMINATOR + TextHelper.CRLF
				+ KW_BEGIN + TextHelper.CRLF
				+ ST_INHERITED + ST_TERMINATOR + TextHelper.CRLF
				+ KW_END + ST_TERMINATOR;
			return result;
		}

		/// <summary>
		/// creates a destructor implementation
		/// </summary>
		/// <param name="name">name of the destructor</param>
		/// <returns>the destructor implementation</returns>
		public static string CreateDestructorImpl(string name) {
			string result = KW_DESTRUCTOR + ' ' + name + ST_TERMINATOR + TextHelper.CRLF
				+ KW_BEGIN + TextHelper.CRLF
				+ ST_INHERITED + ST_TERMINATOR + TextHelper.CRLF
				+ KW_END + ST_TERMINATOR;
			return result;
		}

		/// <summary>
		/// Get the inheritance list eleent 
		/// </summary>
		/// <param name="clazz">the class for which the inheritance list schould be get</param>
		/// <param name="inhRefElementName">name of the parent element.</param>
		/// <param name="isInterface">true if the class for which the inheritance list should be get is an interface</param>
		/// <returns>the inheritance section, null for other kinds</returns>
		public static string CreateNewInheritanceSection(SciClass clazz, string inhRefElementName, bool isInterface) {
			// write inheritance section header
			string result = INH_SECTION_START;

			// NOTE: The anchestor class and interface must always
			// be inserted BEFORE the new member!! This is because the fist intf entry is used as
			// base Intf and the class get problems afterwards when try to generate its ClassImp. 
			// See STR 3006 and STR 3660.

			// writes the ancesors
			switch (clazz.Kind) {
				case SciElementKind.TypeClass:
					// A class gets a base class before the interface: TObject on Delphi .NET,
					// TInterfacedObject otherwise. This gives "(TInterfacedObject,IFoo)".
					if (isInterface) {
						result += (clazz as SourceClass).Project.IsDelphiDotNet
							? INH_TOBJECT + INH_SEPARATOR
							: INH_TINTERFACEDOBJECT + INH_SEPARATOR;
					}
					// Falls through to append the element name and the closing bracket.
					goto case SciElementKind.TypeInterface;
				case SciElementKind.TypeInterface:
				case SciElementKind.TypeEnum:
					result += inhRefElementName + INH_SECTION_END;
					break;
				default:
					// Other kinds have no inheritance section.
					return null;
			}

			return result;
		}

		public static string VisibilityToText(Visibility vis) {
			// Values not listed give an empty string.
			string visText = "";
			switch (vis) {
				case Visibility.None:
					visText = "";
					break;
				case Visibility.Private:
					visText = "private";
					break;
				case Visibility.Protected:
					visText = "protected";
					break;
				case Visibility.Public:
					visText = "public";
					break;
				case Visibility.Published:
					visText = "published";
					break;
				case Visibility.Automated:
					visText = "automated";
					break;
				case Visibility.StrictPrivate:
					visText = "strict private";
					break;
				case Visibility.StrictProtected:
					visText = "strict protected";
					break;
			}
			return visText;
		}

		/// <summary>
		/// creates a section header string 
		/// </summary>
		/// <param name="sectionType">the type of the section</param>
		/// <param name="sectionVisibility">the visibilty of the section.
		/// If this is Visibility.None then the visibility will not be given.</param>
		/// <returns>the string</returns>
		public static string CreateSectionHeader(SectionType sectionType, Visibility sectionVisibility) {
			string sectionText = "";
			// With None the result starts with a space, such as " const". "private class var" is
			// built for Private. Other section types give only the visibility.
			if (sectionVisibility != Visibility.None) {
				sectionText += VisibilityToText(sectionVisibility);
			}

			switch (sectionType) {
				case SectionType.Const:
					sectionText += " " + CodeGenHelper.CONST_SECTION;
					break;
				case SectionType.ClassVar:
					sectionText += " " + CLASS_VAR_SECTION;
					break;
			}

			return sectionText;
		}

		/// <summary>
		/// create a type section string
		/// </summary>
		/// <param name="sectionVisibility">the visibility of this section
		/// If this is Visibility.None than the visibility will not be shown.</param>
		/// <returns>the string</returns>
		public static string CreateTypeSectionHeader(Visibility sectionVisibility) {
			string sectionText = "";
			if (sectionVisibility != Visibility.None) {
				sectionText += VisibilityToText(sectionVisibility);
			}
			// For Public this gives "public \r\ntype"; for None it gives " \r\ntype".
			sectionText += " " + TextHelper.CRLF + TYPE_SECTION;
			return sectionText;
		}
	}
}
