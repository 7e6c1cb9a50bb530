using System;
using System.Collections;
using System.IO;
using EnvDTE;
using Elrevia.SCI.Ext;

namespace Elrevia.SCI.VS
{
	/// <summary>
	/// Provides a set of static(shared in VB .NET) methods for getting information from SCI.
	/// </summary>
	public class ClsUtil
	{
		private static char OpenParen = '(';
		private static char CloseParen = ')';
		private static char Comma = ',';
		private static char Dot = '.';
		private static char OpenBracket = '[';
		private static char CloseBracket = ']';
		/// <summary>
		/// These separators split qualified names and signatures into the parts that are escaped
		/// one by one.
		/// </summary>
		private static char[] NameSeparators = new char[] { Dot, OpenParen, Comma, CloseParen };
		/// <summary>
		/// Ordered from strictest to widest. GetEffectiveProperty depends on this order when
		/// several flags are set.
		/// </summary>
		private static SciProperty[] VisibilityOrder = new SciProperty[]
			{
				SciProperty.Private,
				SciProperty.Protected,
				SciProperty.Protected_Internal,
				SciProperty.Protected_Internal,
				SciProperty.Internal,
				SciProperty.Friend,
				SciProperty.Public
			};

		#region internal methods

		/// <summary>
		/// VB structures and event declarations are reported as unsupported for VB code. All other
		/// kinds, and all other languages, are accepted.
		/// </summary>
		internal static bool IsSupportedElement( CodeElement ce )
		{
			string sciLanguage = getLanguage( ce.Language );
			if ( "vbnet".Equals( sciLanguage ) )
			{
				if ( ce.Kind == vsCMElement.vsCMElementStruct || ce.Kind == vsCMElement.vsCMElementEventsDeclaration )
					return false;
			}

			return true;
		}

		/// <summary>
		/// Checks whether <code>property</code> is one of the visibility properties.
		/// </summary>
		/// <param name="property">property</param>
		/// <returns><code>true</code>:<code>property</code> is a visibility property.<br>
		///          <code>false</code>:<code>property</code> isn't a visibility property.</br></returns>
		internal static bool IsKnownProperty( SciProperty property )
		{
			foreach ( SciProperty sciProperty in VisibilityOrder )
			{
				if ( property == sciProperty )
					return true;
			}
			return false;
		}

		/// <summary>
		/// VisibilityOrder runs from strictest to widest, so when several visibility flags are set
		/// the strictest one wins. VB friend forms are reported as their internal equivalents. An
		/// element with no visibility flag counts as private.
		/// </summary>
		internal static SciProperty GetEffectiveProperty( SciElement element )
		{
			SciProperties properties = element.SciProperties;
			foreach ( SciProperty property in VisibilityOrder )
			{
				if ( properties[ property ] )
				{
					if ( SciProperty.Protected_Internal == property )
						return SciProperty.Protected_Internal;
					else if ( SciProperty.Friend == property )
						return SciProperty.Internal;
					else
						return property;
				}
			}
			return SciProperty.Private;
		}

		///<summary>Check the <code>visibility</code> of elements by variable or field.</summary>
		///<param name="referenceDeclaration">element that has the reference.</param>
		///<param name="visibility"><code>visibility</code> of <code>referenceDeclaration</code>.</param>
		///<param name="type"><code>SciType</code> which is the type of the element that has the
		///	reference.</param>
		///<returns>whether <code>referenceDeclaration</code> has <code>visibility</code> visibility to 
		///</returns>
		internal static bool IsAccessibleFrom( SciElement referenceDeclaration, SciProperty visibility, SciType type )
		{
			// A missing declaration or type leaves nothing to compare, so the use is allowed
			// instead of being reported.
			if ( referenceDeclaration == null || type == null )
				return true;

			SciElement ref1;

			// The type is expected to be a reference. When it does not resolve to an element, for
			// example an unresolved name, visibility cannot be judged and the use is allowed.
			ref1 = ( ( SciReference ) type ).ReferencedElement;

			if ( ref1 == null )
				return true;

			AccessRule memberRule,
				typeRule;

			memberRule = AccessRule.ForMember( referenceDeclaration, visibility );
			typeRule = AccessRule.ForType( ref1 );

			// The used type must be visible wherever the declaration is visible. The type's rule
			// is therefore asked whether it can serve the member's rule, not the reverse.
			return typeRule.CanAccess( memberRule );
		}

		/// <summary>Check the <code>SciPropery</code> of elements by method.</summary>
		/// <param name="call"> the element that call the method</param>
		/// <param name="reference">a method has the element</param>
		///	<returns><code>true</code> that <code> call </code>can see the method.<br>
		///           <code>false</code> that <code> call </code>can't see the method.</br></returns>
		/// <exception cref="Exception"> SCI Error</exception>
		internal static bool CanBeAccessedBy( SciElement call, SciElement reference )
		{
			// Private is tested first so that it overrides any other flag set on the same element.
			// Internal and protected internal are accepted only when the caller is also internal
			// or protected internal. Public is always accepted, and any other combination, such as
			// plain protected, ends in the exception below.
			if ( reference.SciProperties[ SciProperty.Private ] )
				return false;

			if ( reference.SciProperties[ SciProperty.Internal ] ||
				reference.SciProperties[ SciProperty.Protected_Internal ] )
			{
				if ( call.SciProperties[ SciProperty.Internal ] ||
					call.SciProperties[ SciProperty.Protected_Internal ] )
					return true;
				else
					return false;
			}

			if ( reference.SciProperties[ SciProperty.Public ] )
				return true;

			throw new Exception();
		}

		/// <summary>
		/// Changes the verbatim form to non form in MS implementation.
		/// </summary>
		/// <param name="fullName">The verbatim form name.</param>
		/// <param name="sciLanguage">The language of <code>fullName</code></param>
		/// <returns>Changed name.</returns>
		public static string FullNameFromVerbatimForm( string fullName, string sciLanguage )
		{
			// Only the C# '@' marker is stripped, whatever the language, so VB bracket escapes are
			// kept as they are.
			return fullName.Replace("@","");
		}

		/// <summary>
		/// Transform <code>qualifiedName</code> to verbatim form.
		/// </summary>
		/// <param name="qualifiedName">Qualified name.</param>
		/// <param name="sciLanguage">language</param>
		/// <returns></returns>
		public static string QualifiedNameToVerbatimForm( String qualifiedName, String sciLanguage )
		{
			// Splits on '.', '(', ',' and ')' and escapes each part separately, keeping the
			// separators. For example, "System.event" in csharp becomes "System.@event", and in
			// vbnet a keyword part such as "Class" becomes "[Class]".
			if ( qualifiedName == null )
				return null;

			string result = "";

			int start = 0;
			int length = qualifiedName.Length;

			while ( start < length )
			{
				int separatorIndex = qualifiedName.IndexOfAny( NameSeparators, start );
				if ( separatorIndex < 0 )
				{
					string lastPart = qualifiedName.Substring( start );
					result += EscapeKeyword( lastPart, sciLanguage );
					break;
				}
				char separator = qualifiedName[ separatorIndex ];
				string part = qualifiedName.Substring( start, ( separatorIndex - start ) );
				result += ( EscapeKeyword( part, sciLanguage ) ) + separator;

				// Scanning continues one past the separator, so consecutive separators each
				// produce their own part.
				start = separatorIndex + 1;
			}
			return result;
		}

		/// <summary>
		/// Replace the string region. The result string doesn't have <code>"A string"</code>
		/// from <code>the start location</code> to <code>the end location</code>.
		/// <code>"renewString"</code>is inserted in the <code>the start location</code>.<br> 
		/// 
		/// Example:variables <code>source</code>,<code>start</code>,<code>length</code>,<code>renewString</code> is
		/// <code>"This is a pen."</code>,<code> 5 </code>,<code> 1 </code> and <code>"-"</code> 
		/// <code>ReplaceString</code> method returns <code>"This -s a pen."</code>.
		/// 
		/// </summary>
		/// <param name="source">Original string.</param>
		/// <param name="start">Start location to be replaced.</param>
		/// <param name="length">Size of the being replaced string.</param>
		/// <param name="renewString">The string to insert the start location.</param>
		/// <returns>Replaced String</returns>
		private static string ReplaceString( string source, int start, int length, string renewString )
		{
			if ( source == null )
				return source;

			if ( length < 0 )
				return source;

			int sourceLength = source.Length;

			if ( start >= sourceLength )
				return source;

			if ( sourceLength < 1 )
				return source;

			string result = source.Remove( start, sourceLength - start );

			if ( renewString != null )
				result += renewString;

			int end = start + length;
			if ( end < sourceLength )
				result += ( source.Remove( 0, end ) );

			return result;
		}

		/// <summary>
		/// Replaces "oldPrefix." only where a name begins: at the start of the text or right after
		/// '(', ',' or '['. With old prefix "A" and new prefix "X", "A.B(A.C,BA.D)" becomes
		/// "X.B(X.C,BA.D)", because the last "A." is inside another name.
		/// </summary>
		internal static string ReplaceQualifiedPrefix( string source, string oldPrefix, string newPrefix, string language )
		{
			string oldQualifier = oldPrefix + Dot;
			string newQualifier = newPrefix + Dot;
			string boundaries, result;
			int index;

			boundaries = "" + OpenParen + Comma + OpenBracket;

			result = source;

			for ( index = 0; index < result.Length && ( index = result.IndexOf( oldQualifier, index ) ) != -1; )
			{
				bool atBoundary = false;

				if ( index == 0 )
					atBoundary = true;
				else if ( -1 != boundaries.IndexOf( result[ index - 1 ] ) )
					atBoundary = true;

				if ( !atBoundary )
				{
					// A match in the middle of a name is skipped past whole so the search moves on
					// instead of finding it again.
					index += oldQualifier.Length;
					continue;
				}

				result = ReplaceString( result, index, oldQualifier.Length, newQualifier );
				// Scanning resumes after the inserted text, so a new prefix that contains the old
				// one is not matched and replaced again.
				index += newQualifier.Length;
			}

			return result;
		}

		/// <summary>
		/// add '@' (or '[' and ']' in VB .NET) if the <code>name</code> is the
		/// keyword of the <code>language</code>.
		/// </summary>
		/// <param name="name">identity name</param>
		/// <param name="language">target language</param>
		/// <returns>identity name to which '@' (or '[' and ']' in VB .NET) is added if 
		/// the  <code>name</code> is the
		/// keyword of the <code> language </code>. <br>otherwise, <code>name</code>.</br></returns>
		internal static string EscapeKeyword( string name, string language )
		{
			// The escape form depends on the language: VB wraps the name in brackets and C#
			// prefixes it with '@'. IsKeyword throws for any other language, so only csharp and
			// vbnet can reach this point.
			if ( IsKeyword( name, language ) )
			{
				if ( "vbnet".Equals( language ) )
					return '[' + name + ']';
				else
					return "@" + name;
			}
			else return name;
		}

		#endregion

		#region public methods

		/// <summary>
		/// Checks whether two block names are equal or not.
		/// Both lowercase and uppercase names are recognized when the language is VB .NET.
		/// If <code>nameB</code> has the verbatim form though <code>nameA</code> is not, <code>nameA</code>
		/// is equal to <code>nameB</code>. Conversely, If <code>nameA</code> has the verbatim form 
		/// though <code>nameB</code> is not, <code>nameA</code> is equal to <code>nameB</code>.
		/// </summary>
		/// <param name="nameA">the first name to compare</param>
		/// <param name="nameB">the second name to compare</param>
		/// <param name="language">a language for nameA and nameB</param>
		/// <returns>true:nameA equals nameB, false:nameA does not equal nameB</returns>
		public static bool IsEqualsNames( String nameA, String nameB, string language )
		{
			// Null never equals anything, not even another null.
			if ( nameA == null || nameB == null )
				return false;

			// VB identifiers are case-insensitive, so both names are lowered before comparing. C#
			// names stay case-sensitive.
			if ( language.Equals( "vbnet" ) )
			{
				nameA = nameA.ToLower();
				nameB = nameB.ToLower();
			}

			// A leading '@' is dropped from either side so that "@class" and "class" compare
			// equal.
			if ( nameA.StartsWith( "@" ) )
				nameA = nameA.Substring( 1 );

			if ( nameB.StartsWith( "@" ) )
				nameB = nameB.Substring( 1 );

			return nameA.Equals( nameB );
		}

		/// <summary>
		/// Returns the qualified name of <code>SciClass</code> depending on
		/// the relation between its project and <code>SciProject</code>.<br>
		/// In a language as namespace provider like csharp, it is the same as
		/// <code>SciClass.getQualifiedName()</code>.</br> <br> In languages like
		/// vb.net, which has implicit namespace named with project name, the
		/// implicit part will be removed if namespace with the same qualified
		/// name is not declared out of the <code>SciProject</code> scope.</br>
		/// <code>SciClass</code>.
		/// </summary>
		/// <param name="classToName">Class to be named</param>
		/// <param name="prj">The project is served as namespace provider</param>
		/// <returns>Qualified name of  the <code>SciClass</code> depending on the
		/// relation between its project and <code>SciProject</code></returns>
		internal static string GetRelativeQualifiedName( SciClass classToName, SciProject prj )
		{
			// Names from another project are always fully qualified.
			if ( classToName.Project != prj )
				return classToName.QualifiedName;

			string language = prj.Language;
			if ( language.Equals( "vbnet" ) )
			{
				// VB puts every type of a project under the project's root namespace implicitly,
				// so inside the same project that prefix and its dot are removed. For example,
				// with root "App", "App.Models.User" becomes "Models.User". An empty root leaves
				// the name unchanged.
				string rootNamespace = ProjectDefaultNamespace.ReadDefaultNamespace( ( ( ClsProject ) classToName.Project ).GetProject() );
				if ( rootNamespace.Length != 0 )
					return ( ( SciElement ) classToName ).QualifiedName.Substring( rootNamespace.Length + 1 );
			}

			return ( ( SciElement ) classToName ).QualifiedName;

		}

		/// <summary>
		/// Returns the shortest name of <code>SciClass</code> from the
		/// <code>container</code>'s scope among the three names below.
		/// -return the simple name if there are no objects with the
		/// simple name and no classes containing the class referenced
		/// by simple name
		/// -return qualified name  depending on the relation between its project and
		///   <code> container </code><code>SciScope</code> if there is any object
		///  with the same name as the simple name<br>In a language as namespace provider like c#, it is the
		/// same as <code>SciClass.getQualifiedName()</code> .</br> <br>In a language
		/// like vb.net, which has implicit namespace named with project name, the
		/// implicit part will be removed if namespace with the same qualified name is
		/// not declared out of the <code>container </code>
		///<code> SciScope </code> scope.</br>
		/// <br>For excpetion case of VB.Net . Example: If you are trying to name <code>Server.Net.Encoding</code>
		///  when the container scope has the namespace <code>System.Text.Encoding</code>, the class is referenced 
		///  by <code>Encoding</code> the simple name. If the container has the namespace <code>System.Text</code> as 
		///  its child, it returns <code>.Net.Encoding</code> the qualified name as usual. If the container doesn't 
		///  have the namespace <code>System.Text</code>, it returns <code>Net.Encoding</code> because the 
		///  <code>Server</code> wouldn't be referenced by simple name directly.
		/// 
		/// </br>
		/// </summary>
		///<param name="classToName"> Class to be named</param>
		/// <param name="container">the namespace originatingly into which the name is inserted</param>
		/// <returns>
		///Shortest name of the <code>SciClass</code> from the   <code>container </code><code>SciScope</code>'s scope
		///
		/// -simple name if there are no objects with the simple name
		///  and no classes containing the class referenced by simple name
		/// 
		/// -qualified name if there is any object with the same name as the simple name 
		/// 
		/// -qualified name depending on the relation between its project 
		/// and <code> container </code><code>SciScope</code> if there is any object
		///  with the same name as the simple name<br>In a language as namespace provider like c#, it is the
		/// same as <code>SciClass.getQualifiedName()</code> .</br> <br>In a language
		/// like vb.net, which has implicit namespace named with project name, the
		/// implicit part will be removed if namespace with the same qualified name is
		/// not declared out of the <code>container </code>
		///<code> SciScope </code> scope.</br>
		/// <br>For excpetion case of VB.Net . Example: If you are trying to name <code>Server.Net.Encoding</code>
		///  when the container scope has the namespace <code>System.Text.Encoding</code>, the class is referenced 
		///  by <code>Encoding</code> the simple name. If the container has the namespace <code>System.Text</code> as 
		///  its child, it returns qualified name <code>ClsProject.Net.Encoding</code> depending on the relation 
		/// between its project and the container <code>SciScope</code> as usual. 
		/// If the container doesn't have the namespace <code>System.Text</code>, 
		/// it returns <code>Net.Encoding</code> because the <code>Server</code> wouldn't be referenced by simple name directly.
		///  </br>
		/// </returns>
		internal static string GetScopedName( SciClass classToName, SciScope container )
		{
			// Without a scope, or across projects, only the fully qualified name is unambiguous.
			if ( container == null )
				return classToName.QualifiedName;

			if ( classToName.Project != ((SciObject)container).Project )
				return classToName.QualifiedName;

			String originLanguage = ((SciObject)container).Language;

			// A class named from inside its own containing scope, or from inside itself, needs no
			// qualification.
			if ( classToName.ContainingScope == container )
				return classToName.Name;

			if ( classToName == container )
				return classToName.Name;

			// The simple name is used only if it shadows neither the container's own name nor
			// anything the container declares. The class must also be top level and live in the
			// namespace that contains the container class.
			if ( !classToName.Name.Equals( ( ( SciElement ) container ).Name ) && !ContainsName( classToName.Name, container.DeclaredElements, originLanguage ) )
			{
				SciElement containingNamespace = null;
				if ( container is SciClass )
					containingNamespace = ( ( SciClass ) container ).ContainingNamespace;
				if ( classToName.ContainingClass == null && containingNamespace != null && classToName.Namespace.Equals( containingNamespace.QualifiedName ) )
					return classToName.Name;
			}
			if ( originLanguage.Equals( "vbnet" ) && classToName.Project == ((SciObject)container).Project )
			{
				//if it has the same root namespace,remove it from implicit namespace name(=project's root name)'''''
				string prjRootNS = ProjectDefaultNamespace.ReadDefaultNamespace( ( ( ClsProject ) classToName.Project ).GetProject() );
				// Same root-namespace stripping as GetRelativeQualifiedName: the root and its dot
				// are cut from the qualified name.
				if ( prjRootNS.Length != 0 )
					return ( ( SciElement ) classToName ).QualifiedName.Substring( +( prjRootNS.Length + 1 ) );
			}
			return ( ( SciElement ) classToName ).QualifiedName;
		}

		/// <summary>
		/// Changes the last number of a name to the number increased by 1.
		/// If there is no number in the name, adds 1 to the name.
		/// </summary> 
		/// <param name="prevName">name</param>
		/// <returns>name with the last number is increased by 1.</returns>
		/// 
		public static string NextAutomaticName( string prevName )
		{
			// Null or empty input has no name to continue from and yields null.
			if ( prevName == null || string.Empty.Equals( prevName ) )
				return null;

			// Walks back over trailing digits to find where the number starts. "Class9" gives stem
			// "Class" and number 9, so the result is "Class10". "Name" has no digits, so the
			// result is "Name1".
			int index = prevName.Length;

			do
			{
				index--;
			} while ( char.IsNumber( prevName, index ) );

			int digitsStart = index + 1;
			string stem = prevName.Substring( 0, digitsStart );
			int number = 0;
			if ( digitsStart < prevName.Length )
			{
				number = int.Parse( prevName.Substring( digitsStart ) );
			}
			number++;
			return stem + number;
		}


		/// <summary>
		/// Returns SCI string that indicates the language of <code>
		/// CodeElement</code>.
		/// </summary>
		/// <param name="codeElement">a context for getting the language</param>
		/// <returns>SCI string that indicates the language of <code>
		/// CodeElement</code>, that may be null if not supported
		/// </returns>
		public static string getSciLanguage( CodeElement codeElement )
		{
			// If the code element's language cannot be read, the element is treated as coming from
			// compiled metadata and reported as "msil".
			try
			{
				string language = codeElement.Language;

				return getLanguage( language );
			}
			catch
			{
				return "msil"; 
			}
		}

		/// <summary>
		/// Returns SCI string that indicates the <code>codeElementLanguage</code>.
		/// </summary>
		/// <param name="codeElementLanguage">Code element language that obtains from <code>CodeElement.Language</code>.</param>
		/// <returns>SCI string that indicates the <code>codeElementLanguage</code>,
		/// that may be null if not supported.</returns>
		public static string getLanguage( string codeElementLanguage )
		{
			// VC and MC both map to "cpp". Any language not listed yields null, which callers must
			// treat as unsupported.
			switch ( codeElementLanguage )
			{
				case ( EnvDTE.CodeModelLanguageConstants.vsCMLanguageVC ):
				case ( EnvDTE.CodeModelLanguageConstants.vsCMLanguageMC ):
					return "cpp";
				case ( EnvDTE.CodeModelLanguageConstants.vsCMLanguageCSharp ):
					return "csharp";
				case ( EnvDTE.CodeModelLanguageConstants.vsCMLanguageIDL ):
					return "idl";
				case ( EnvDTE.CodeModelLanguageConstants.vsCMLanguageVB ):
					return "vbnet";
				default:
					return null;
			}
		}

		/// <summary>
		/// Returns Template file name for the Project. 
		/// note that this throws NotImplementedException 
		/// if the project language is not C#.
		/// </summary>
		/// <param name="p">Target project.</param>
		/// <returns>Template file path.</returns>
		public static string getTemplateFileName( EnvDTE.Project p )
		{
			// Only C# projects have an item template here. Every other language throws.
			if ( p == null || p.CodeModel.Language == EnvDTE.CodeModelLanguageConstants.vsCMLanguageCSharp )
			{
				string itemTemplateDir = ClsUtil.getProjectItemsTemplatePath( p );
				return itemTemplateDir + "\\NewCSharpFile.cs";
			}
			else
			{
				throw new NotImplementedException();
			}
		}

		/// <summary>
		/// Returns Default ProjectItem Template directory for the Project.
		/// </summary>
		/// <param name="p">Target project.</param>
		/// <returns>ProjectItem Template directory path.</returns>
		public static string getProjectItemsTemplatePath( EnvDTE.Project p )
		{
			return p.DTE.Solution.ProjectItemsTemplatePath( p.Kind );
		}

		/// <summary>
		/// Returns the name of the file that contains a member whose
		/// name is <code>memberName</code> in project <code>p</code>.
		/// </summary>
		/// <param name="p"> the project that has a member whose name is <code>memberName</code></param>
		/// <param name="memberName">the name of a member. both shortname and qualifiedname is OK.</param>
		/// <returns> the name of the file that contains a member whose name is <code>memberName</code>
		/// if it is found in project <code>p</code>, or null if it is not found.
		/// </returns>
		public static string getProjectItemFileName( EnvDTE.Project p, string memberName )
		{
			if ( p == null )
				return null;
			// The file name is derived from the member name and the project's language alone. The
			// project's existing files are not searched.
			return GetContainingFileName( memberName, getLanguage( p.CodeModel.Language ) );
		}
		
		/// <summary>
		/// Creates a file that corresponds to the <code>projectItem</code>.
		/// </summary>
		/// <param name="prj">Project to be added projectitem.</param>
		/// <param name="name">ProjectItem binded name.</param>
		/// <returns>Created ClsFile instance.</returns>
		/// 
		public static ClsFile CreateProjectItem( EnvDTE.Project prj, string name )
		{
			// Edit notifications are suppressed while the file is created and registered. The
			// finally block resumes them even when creation fails, so the suppression never leaks.
			EditSuppression.Suppress();
			try
			{
				string fileName = ClsUtil.getProjectItemFileName( prj, name );
				EnvDTE.ProjectItem pi;
				// VB files are created empty in the project directory and then added as they are.
				// C# files are instantiated from the C# item template instead.
				if ( "vbnet".Equals( getLanguage( prj.CodeModel.Language ) ) )
				{
					string defaultOutputDir = ClsUtil.GetProjectDefaultDir( prj );
					File.Create( defaultOutputDir 					   + Path.DirectorySeparatorChar + fileName ).Close();
					pi = prj.ProjectItems.AddFromFile(  defaultOutputDir + Path.DirectorySeparatorChar + fileName );
				}
				else
				{
					string template = ClsUtil.getTemplateFileName( prj );
					pi = prj.ProjectItems.AddFromTemplate( template, fileName );
				}
				// The new item is registered in the model before listeners are told a file was
				// added, so they can already find it.
				ClsFile rv = ( ( ClsProject ) ((ClsModel)(SciModelAccess.Model)).FindProject( pi.ContainingProject ) ).AddFile( pi );

				ClsModel.Instance.NotifyFileChanged( rv, SciFileChangeKind.FILE_ADDED );

				return rv;

			} finally
			{
				EditSuppression.Resume();
			}
		}

		/// <summary>
		/// Creates a file that corresponds to the <code>projectItem</code>.
		/// </summary>
		/// <param name="prj">Project to be added projectitem.</param>
		/// <param name="fullName">File name of project</param>
		/// <param name="context">File context.</param>
		/// <returns>Created ClsFile instance.</returns>
		public static ClsFile CreateProjectItem( ClsProject prj, string fullName, string context )
		{
			EditSuppression.Suppress();
			try
			{
				EnvDTE.ProjectItem pi;

				// The content is written and the writer closed before the item is added, so the
				// project picks up the complete file.
				StreamWriter writer = File.CreateText( fullName );
				writer.Write( context );
				writer.Close();

				pi = prj.GetProject().ProjectItems.AddFromFile(  fullName );
				ClsFile rv	= prj.AddFile( pi );
				ClsModel.Instance.NotifyFileChanged( rv, SciFileChangeKind.FILE_ADDED );
				return rv;
			} finally
			{
				EditSuppression.Resume();
			}
		}

		/// <summary>
		/// Returns a formatted text string list of names of the input SciObjects.
		/// </summary>
		/// <param name="sciObjectList">List of SciObjects.</param>
		/// <returns>Returns a formatted text string list.</returns>
		public static string AsTextList( IEnumerable sciObjectList )
		{
			// Items are joined with ", " only between them. An empty sequence gives "", and every
			// item must be a SciObject or the cast throws.
			string rv = "";
			IEnumerator iter = sciObjectList.GetEnumerator();
			iter.Reset();
			bool hasNext = iter.MoveNext();
			while ( hasNext )
			{
				rv += ( ( SciObject ) iter.Current ).GetText();
				hasNext = iter.MoveNext();
				if ( hasNext )
					rv += ", ";
			}
			return rv;
		}

		/// <summary>
		/// Returns the <code>code file name</code>. including file Extension.
		/// </summary>
		/// <param name="memberName">short or full name of type member. Note: vb.net class name.</param>
		/// <param name="language">language in which the member is declared</param>
		/// <returns>-shortName of member + ".cs" if language is "csharp".<br> 
		///          -shortName of member + ".vb" if language is "vbnet"</br></returns>
		/// <exception cref="NotSupportedException">the language is not "csharp" or "vbnet".</exception>
		public static string GetContainingFileName( string memberName, string language )
		{
			// Only csharp and vbnet have a file extension. Any other language throws
			// NotSupportedException.
			if ( "csharp".Equals( language ) )
				return memberName + ".cs";
			else if ( "vbnet".Equals( language ) )
				return memberName + ".vb";
			else
				throw new NotSupportedException();
		}

		/// <summary>
		/// Checks that no file for <code>name</code> exists yet in the default directory of the project.
		/// </summary>
		/// <param name="name">vb.net class name.</param>
		/// <param name="language">language of the file</param>
		/// <param name="p">the project to look in</param>
		/// <returns>true if the file doesn't exist. otherwise, false.</returns>
		public static bool IsSafeFileName( string name, string language, EnvDTE.Project p )
		{
			if ( name == null )
				return false;

			// Only the project directory itself is checked. A file with the same name elsewhere in
			// the project is not seen.
			string ppath = GetProjectDefaultDir( p );
			if ( File.Exists( ppath + Path.DirectorySeparatorChar + GetContainingFileName( name, language ) ) )
				return false;

			return true;
		}

		/// <summary>
		/// file extension not included.
		/// </summary>
		/// <param name="typeName">short name of a type declaration element</param>
		/// <param name="container">the container which will contain the type</param>
		/// <param name="p">the project of the container</param>
		/// <param name="typeMemberNameList">names can be shorts or fulls, but names order is same with typeMembers</param>
		/// <returns>true if a new type can be declared with name <code>typeName</code>. otherwise, false.</returns>
		public static bool IsSafeTypeName( string typeName, SciContainer container, EnvDTE.Project p, IEnumerable typeMemberNameList )
		{
			if ( p == null )
				return false;

			if ( !IsSafeTypeName( typeName, container, typeMemberNameList ) )
				return false;

			return true;
		}
		
		/// <summary>
		/// Checks if a new member can be declared in the <code>container</code> with name <code>memberName</code>.
		/// </summary>
		/// <param name="memberName">short name of a type member</param>
		/// <param name="container">the type which will contain the member</param>
		/// <returns>true if a new member can be declared in the type with name <code>memberName</code>. otherwise, false.</returns>
		public static bool IsSafeMemberName( string memberName, SciContainer container )
		{
			return IsSafeMemberName( memberName, container, null );
		}

		/// <summary>
		/// Checks if a new member can be declared in the <code>container</code> with name <code>memberName</code>.
		/// </summary>
		/// <param name="memberName">short name of a type member</param>
		/// <param name="container">the type which will contain the member</param>
		/// <param name="typeMemberNameList">short or full names of members in the container</param>
		/// <returns>true if a new member can be declared in the type with name <code>memberName</code>. otherwise, false.</returns>
		public static bool IsSafeMemberName( string memberName, SciContainer container, System.Collections.IEnumerable typeMemberNameList )
		{
			// Names supplied by the caller are checked first. These may include members not yet
			// present in the container.
			if( typeMemberNameList != null ) 
				if( ContainsName( memberName, typeMemberNameList, ((SciObject)container).Language ) )
					return false;

			if( memberName == null || memberName == null )
				return false;

			// A member may not share the name of its enclosing class.
			if( container is SciClass )
				if( IsEqualsNames( ((SciClass)container).Name, memberName, ((SciObject)container).Language ) )
					return false;

			if( ContainsName( memberName, container.Objects, ((SciObject)container).Language ) )
				return false;

			return true ;
		}
		/// <summary>
		/// Checks whether a new class can be declared in the <code>container</code> with name <code>typeName</code>. where the container is a nested type of the container type. not comparable languages in one project, in this tool.
		/// </summary>
		/// <param name="typeName">short name of a type declaration element</param>
		/// <param name="container">the container type which is declared to contain a nested type with name <code>typeName</code></param>
		/// <returns>true if a new class can be declared in the <code>container</code> type with name <code>typeName</code>. otherwise, false.</returns>
		public static bool IsSafeTypeName( string typeName, SciContainer container, System.Collections.IEnumerable typeMemberNameList )
		{
			// Unlike the member check, a null container is rejected. Nested types also may not
			// reuse the enclosing class name.
			if( typeName == null || container == null )
				return false;

			if( container is SciClass )
				if( IsEqualsNames( ((SciClass)container).Name, typeName, ((SciObject)container).Language ) )
					return false;

			if( ContainsName( typeName, container.Objects, ((SciObject)container).Language ) )
				return false;

			if ( typeMemberNameList != null)
				if ( ContainsName( typeName, typeMemberNameList, ((SciObject)container).Language ) )
					return false;

			return true;
		}

		/// <summary>
		/// Gets a safe new class name in the <code>container</code> with <code>baseName</code>.
		/// </summary>
		/// <param name="name">type name to be inspected whether it is valid or not in the <code>container</code>.</param>
		/// <param name="container">the container type which is declared to contain a nested type with name <code>typeName</code></param>
		/// <param name="p">the project which is declared the <code>container</code> type.</param>
		/// <returns>a safe new class name in the <code>container</code> with <code>baseName</code></returns>
		public static string GetSafeTypeName( string name, SciContainer container, EnvDTE.Project p )
		{
			return GetSafeTypeName( name, container, p, null );
		}

		/// <summary>
		/// Gets a safe new class name in the <code>container</code> with <code>baseName</code>.
		/// </summary>
		/// <param name="baseName">type name to be inspected whether it is valid or not in the <code>container</code>.</param>
		/// <param name="container">the container type which is declared to contain a nested type with name <code>typeName</code></param>
		/// <param name="p">the project which is declared the <code>container</code> type.</param>
		/// <returns>a safe new class name in the <code>container</code> with <code>baseName</code></returns>
		public static string GetSafeTypeName( string baseName, SciContainer container, EnvDTE.Project p, System.Collections.IEnumerable memberNames )
		{
			string name = baseName;

			// The base name must be a valid identifier. The loop then only appends or bumps a
			// trailing number until no collision remains.
			if ( !p.CodeModel.IsValidID( name ) )
				throw new Exception( "Unable to generate the safe name." );

			while ( !IsSafeTypeName( name, container, p, memberNames ) )
				name = NextAutomaticName( name );

			return name;
		}

		/// <summary>
		/// Gets a safe new member name in the <code>container</code> with <code>baseName</code>.
		/// </summary>
		/// <param name="baseName">type name to be inspected whether it is valid or not in the <code>container</code>.</param>
		/// <param name="container">the container type which is declared to contain a nested type with name <code>typeName</code></param>
		/// <returns>a safe new member name in the <code>container</code> with <code>baseName</code></returns>
		public static string GetSafeMemberName( string baseName, SciContainer container )
		{
			return GetSafeMemberName( baseName, container, null );
		}

		/// <summary>
		/// Gets a safe new member name in the <code>container</code> with <code>baseName</code>.
		/// </summary>
		/// <param name="baseName">type name to be inspected whether it is valid or not in the <code>container</code>.</param>
		/// <param name="container">the container type which is declared to contain a nested type with name <code>typeName</code></param>
		/// <returns>a safe new member name in the <code>container</code> with <code>baseName</code></returns>
		public static string GetSafeMemberName( string baseName, SciContainer container, System.Collections.IEnumerable memberNames )
		{
			string name = baseName;
			// Keeps bumping the trailing number, for example "Value", "Value1", "Value2", until no
			// collision remains. No identifier validity check is made here.
			while ( !IsSafeMemberName( name, container, memberNames ) )
				name = NextAutomaticName( name );

			return name;
		}

		/// <summary>
		/// other langauge's fully qualified name is not supported.
		/// </summary>
		/// <param name="container">a container namespace</param>
		/// <returns>a name which doesn't collide with colliding names in the <code>container</code>.</returns>
		public static string GetSafeNamespaceName( ClsNamespace container )
		{
			return GetSafeNamespaceName( container, "Namespace1" );
		}

		/// <summary>
		/// other langauge's fully qualified name is not supported.
		/// </summary>
		/// <param name="container">a container namespace</param>
		/// <param name="prefix">prefix of a namespace</param>
		/// <returns>a name which doesn't collide with colliding names in the <code>container</code>.</returns>
		public static string GetSafeNamespaceName( ClsNamespace container, string prefix )
		{
			//make a name
			string name = prefix;

			// The name must be free both along the container's chain and in the project's root
			// namespace, so that a namespace declared at root level cannot clash either.
			while ( !IsSafeNamespaceName( name, container ) ||
				!IsSafeNamespaceName( name, (ClsNamespace)( ( ClsObject ) container ).AsObject().Project.RootNamespace ))
				name = NextAutomaticName( name );

			return name;
		}

		/// <summary>
		/// other langauge's fully qualified name is not supported.
		/// </summary>
		/// <param name="name">namespace name to be checked</param>
		/// <param name="container">a container namespace</param>
		/// <returns>true if no enclosing namespace holds an object named <code>name</code>. otherwise, false.</returns>
		public static bool IsSafeNamespaceName( string name, ClsNamespace container )
		{
			if ( name == null || container == null )
				return false;

			// Walks outward through the enclosing namespaces and stops at the first parent that is
			// not a ClsElement. A name used at any level counts as taken.
			SciObject parent = container;
			while ( parent != null )
			{
				ClsElement parentPackage = parent as ClsElement;
				parent = null;

				if ( parentPackage != null )
				{
					if ( ContainsName( name, ( ( SciContainer ) ( SciNamespace ) parentPackage ).Objects, ((SciObject)container).Language ) )
						return false;
				
					parent = parentPackage.ParentSciObject;
				}
			}

			return true;
		}


		/// <summary>
		/// Returns the list of names as ArrayList from the input codetype instance.
		/// </summary>
		/// <param name="ct">CodeType object.</param>
		/// <returns>List of CodeMember names.</returns>
		public static ArrayList GetMemberNameList( CodeType ct )
		{
			ArrayList things = new ArrayList();
			foreach ( CodeElement ce in ct.Members )
			{
				things.Add( ce.Name );
			}
			return things;
		}

		/// <summary>
		/// iterates a list of SciElements or Strings and return true when
		/// finds a coincidence with the language specified rules.
		/// </summary>
		/// <param name="name">name to be checked if it is exists in the list</param>
		/// <param name="list">a list of SciElements, Strings are supported.</param>
		/// <param name="language">target language</param>
		/// <returns>true if there is a coincidence between a name and the <code>list</code> element for any element in the list. otherwise, false.</returns>
		public static bool ContainsName( string name, IEnumerable list, string language )
		{
			// A null name counts as already present, so every Is-Safe check built on this rejects
			// it.
			if ( name == null )
				return true;

			// Only SciElements and strings are compared. Items of any other type are ignored.
			foreach ( object item in list )
			{
				if ( item is SciElement )
				{
					if ( IsEqualsNames( name, ( ( SciElement ) item ).Name, language ) )
						return true;
				}
				else if ( item is string )
				{
					if ( IsEqualsNames( name, ( string ) item, language ) )
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the default directory for the project.
		/// </summary>
		/// <param name="p">Target project.</param>
		/// <returns>Default directory of the Project.</returns>
		public static string GetProjectDefaultDir( Project p )
		{
			// This is the directory of the project file, without a trailing separator, so callers
			// append the separator themselves.
			string rv = p.FullName.Substring( 0, p.FullName.LastIndexOf( Path.DirectorySeparatorChar ) );
			return rv;
		}

		/// <summary>
		/// Checks whether the text of the projectitem is empty or white space only.
		/// Doesn't check the language type.
		/// </summary>
		/// <param name="pi">Target projectitem.</param>
		/// <returns>true if the text is empty. false if it is not or can't be read.</returns>
		public static bool ProjectItemIsEmpty( EnvDTE.ProjectItem pi )
		{
			// Text that cannot be read counts as not empty, so such an item is never treated as
			// disposable.
			try
			{
				return ClsFile.ReadText( pi ).Trim().Length == 0;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Removes the projectitem and the file.
		/// </summary>
		/// <param name="pi">Target projectitem to be removed.</param>
		public static void RemoveProjectItem( EnvDTE.ProjectItem pi )
		{
			// The item is saved under its own path before removal. Failures while removing the
			// item or deleting the file are swallowed, and notifications always resume.
			string filePath2 = pi.get_FileNames( 0 );
			pi.SaveAs( filePath2 );
			EditSuppression.Suppress();

			try
			{
				pi.Remove();
				File.Delete( filePath2 );
			}
			catch ( Exception exce )
			{
				exce.ToString();
			}
			finally
			{
				EditSuppression.Resume();
			}
		}
		/// <summary>
		/// Checks if the string <code>s</code> is reserved string in language <code>sciLanguage</code>.
		/// </summary>
		/// <param name="s">the string to check</param>
		/// <param name="sciLanguage">language</param>
		/// <returns></returns>
		public static bool IsKeyword( string s, string sciLanguage )
		{
			if ( "csharp".Equals( sciLanguage ) )
				return CSharp.IsKeyword( s );
			else if ( "vbnet".Equals( sciLanguage ) )
				return VbReservedWords.IsKeyword( s );
			throw new NotSupportedException( "The " + sciLanguage + " language is not supported." ); //  csharp과 vbnet만 동작한다.
		}
		 
		/// <summary>
		/// Finds a member by qualified name in the parent type.
		/// </summary>
		/// <param name="parent">type to have the member</param>
		/// <param name="memberQualifiedName"> member to find</param>
		/// <returns></returns>
		public static CodeElement FindMemberCodeElement( CodeType parent, string memberQualifiedName )
		{
			if ( parent == null )
				return null;
			foreach ( CodeElement ce in parent.Members )
			{
				// Matching uses the qualified name, so a short member name never matches.
				string mn = ClsProject.GetQualifiedName( ce );
				if ( memberQualifiedName.Equals( mn ) )
					return ce;
			}
			return null;
		}
		#endregion internal

		#region internal methods
		internal static string GetDocComment( CodeElement ce, string sciLanguage )
		{
			// The writer is chosen by language through LanguageFactory, so the comment format
			// follows the language.
			return LanguageFactory.CreateFieldWriter( sciLanguage ).GetDocComent( ce );
		}

		public static void SetDocComment( CodeElement ce, string docComment, string sciLanguage )
		{
			if ( ce == null )
				return;
			// An empty or missing comment leaves the existing doc comment unchanged, so this
			// cannot clear one.
			if ( docComment == null || string.Empty.Equals( docComment ) )
				return;
			LanguageFactory.CreateFieldWriter( sciLanguage ).SetDocComent( ce, docComment );
		}
		#endregion internal

		/// <summary>find scopeElement-matching CodeElements.</summary>
		/// <param name="pi">source projectitem</param>
		/// <param name="scopeElement">scopeElement's qualifiedscopeElement </param>
		/// <returns>CodeElements whose qualified names are same with the qualified name of <code>scopeElement</code></returns>
		internal static System.Collections.ICollection GetNamespaceElements( EnvDTE.ProjectItem pi, string scopeElement )
		{
			System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
			try
			{
				// Any failure, for example on a closed item without a file code model, yields an
				// empty collection instead of an exception.
				CollectNamespaceElements( pi.FileCodeModel.CodeElements, scopeElement, arrayList );
			}
			catch
			{
				//All possible exceptions are thrown when finding types in a closed projectitem.
			}
			return arrayList;
		}

		/// <summary>
		/// Collects the namespace code elements that match <code>name</code>.
		/// </summary>
		/// <param name="ces">code elements to find the CodeElement</param>
		/// <param name="name">a target name is to be found whether it exists or not in the codeelements.</param>
		/// <param name="hasMatched">receives the matching code elements.</param>
		private static void CollectNamespaceElements( EnvDTE.CodeElements ces, string name, System.Collections.ArrayList hasMatched )
		{
			// Only namespaces are examined. When the wanted name lies deeper, the search recurses
			// into the matching namespace. Namespaces nested below the wanted name are also
			// collected.
			foreach ( EnvDTE.CodeElement codeElement in ces )
			{
				if ( codeElement.Kind != EnvDTE.vsCMElement.vsCMElementNamespace )
					continue;
				// The namespace name is put into verbatim form so that it compares with a name
				// that already has keyword escapes.
				var nameSpaceName = QualifiedNameToVerbatimForm(
					ClsProject.GetQualifiedName( codeElement ),
					getLanguage( codeElement.Language ) );

				//searching...
				if ( name.StartsWith( nameSpaceName + '.' ) )
				{
					CollectNamespaceElements( ( ( EnvDTE.CodeNamespace ) codeElement ).Members, name, hasMatched );
				}
				else if ( nameSpaceName.Equals( name ) )
				{
					//if it is VB module, find namespace outward until finding the last enclosing  namespace 
					if ( "vbnet".Equals( getLanguage( codeElement.Language ) ) )
					{
						
						var first = ( EnvDTE.CodeNamespace ) codeElement;
						var second = first;
						bool added = false;
						// A VB declaration such as "Namespace A.B" appears as a chain of
						// namespaces starting at the same point. The walk descends while a
						// namespace holds exactly one child namespace, and the innermost one
						// reached is collected.
						while ( first.StartPoint.EqualTo( second.StartPoint ) )
						{
							if ( second.Members.Count == 1 )
							{
								var e2 = second.Members.GetEnumerator();
								e2.Reset();
								e2.MoveNext();
								if ( ( ( EnvDTE.CodeElement ) e2.Current ).Kind == EnvDTE.vsCMElement.vsCMElementNamespace )
								{
									first = second;
									second = ( CodeNamespace ) e2.Current;
									continue;
								}
							}
							hasMatched.Add( second );
							added = true;
							break;
						}
						// If the loop ends without adding anything, the last outer namespace of
						// the chain is collected instead.
						if ( !added )
							hasMatched.Add( first ); //if module is not nested	
					}
					else
					{
						hasMatched.Add( codeElement );
					}
				}
				else if ( nameSpaceName.StartsWith( name + '.' ) )
				{
					hasMatched.Add( codeElement ); 
				}
			}
		}

		/// <summary>
		/// iterates the rValue CodeElements to find the lValue's name.
		/// </summary>
		/// <param name="name">identity name</param>
		/// <param name="ces">collection of code elements</param>
		/// <returns>true if has no name in the code elements. otherwise false.</returns>
		private static bool IsNameUnused( string name, EnvDTE.CodeElements ces )
		{
			if ( ces == null )
				return true;

			foreach ( EnvDTE.CodeElement codeElement in ces )
			{
				// The comparison is exact and case-sensitive, without keyword or language rules.
				if ( codeElement.Name.Equals( name ) )
					return false;
			}
			return true;
		}

		/// <summary>
		/// Returns a safe parameter name.
		/// </summary>
		/// <param name="parent">Parent member codeelement that has parameter.</param>
		/// <returns>Safe parameter name.</returns>
		internal static string GenerateParameterName( EnvDTE.CodeElements parent )
		{
			// Tries "param1", "param2" and so on until a name is unused. A null collection accepts
			// "param1" at once.
			int i = 0;
			while ( true )
			{
				i++;
				if ( i < int.MaxValue )
				{
					var candidate = "param" + i;
					if ( IsNameUnused( candidate, parent ) )
						return candidate;
				}
				else
				{
					throw new Exception( "SafeParameterName can't be generated." );
				}
			}
		}

		#region part of old ClsNameProviderForCPP

		internal static bool HasQualifier( string name )
		{
			return -1 != name.IndexOf( Dot );
		}

		internal static string[] SplitQualifiedName( string name )
		{
			return name.Split( Dot );
		}
		
		/// <summary>
		/// <para>Extracted ClsNameProviderForCPP</para>
		/// <para>returns a simple return statement according to the returnType</para>
		/// </summary>
		/// <param name="returnType">The type to return</param>
		/// <returns> simple return statement " return &lt;default_value>;" or null</returns>
		internal static string GetDefaultReturnStatement( SciType returnType ) 
		{
			// For C#, void yields an empty statement and arrays yield null. Simple types yield 0,
			// and Boolean, checked after the simple types, yields false. Structs and enums yield a
			// parameterless construction, and all other types yield null.
			string language = returnType.Language;

			if ( "csharp".Equals( language ) )
			{
				if ( returnType.isVoid() )
					return "";

				if ( returnType.isArray() )
					return "return null;";

				SciElement ref1 = ( ( SciReference ) returnType ).ReferencedElement;
				// An unresolved return type gives null, so no statement is produced.
				if ( ref1 == null )
					return null;

				//extract from newly added
				com.tormera.openapi.sci.SciElement ref2 =
					(com.tormera.openapi.sci.SciElement)
					ref1;

				if ( com.elrevia.sci.csharp.CSharpLanguage.isSimpleType( ref2 ) )
					return "return 0;";

				if ( "System.Boolean".Equals( ref1.QualifiedName ) )
					return "return false;";

				if ( com.elrevia.sci.csharp.CSharpLanguage.isStruct( ref2 ) ||
					com.elrevia.sci.csharp.CSharpLanguage.isEnum( ref2 ) )
					return "return " + GetEmptyConstructorCall( ( SciClass ) ref1 ) + ";";

				return "return null;";
			}
			else if ( "vbnet".Equals( language ) )
			{
				if ( returnType.isVoid() )
					return "";

				// VB returns Nothing for every non-void type.
				return "Return Nothing";
			}

			// Languages other than csharp and vbnet produce null, not a statement.
			return null;
		}

		/// <summary>
		/// <para>returns " new refClassName.qualifiedName + () ".</para>
		/// <para>see "ClsNameProviderForCPP.getEmptyConstructorForDefaultReturnValue()"</para>
		/// </summary>
		/// <param name="refClassName"> an SciClass name</param>
		/// <returns>empty constructor call expressed as a string</returns>
		private static string GetEmptyConstructorCall( SciClass refClassName )
		{
			// The qualified name is used so that the construction works without any using or
			// import.
			return "new " + refClassName.QualifiedName + "()";
		}

		#endregion

		#region AccessRule
		internal class AccessRule
		{
			private static Hashtable mergeTable;

			#region publics
			/// <summary>
			/// Starts from the rule of the declaring type and narrows it by the member's own
			/// visibility. A public member therefore adds nothing, and a private member replaces
			/// the type's rule entirely, since it is only reachable inside its declaration.
			/// </summary>
			public static AccessRule ForMember( SciElement declaration, SciProperty memberVisibility )
			{
				AccessRule rule;

				// the visibility of the declaring type is the default
				rule = ForType( declaration );

				// VB friend forms are folded into their C# equivalents so that the branches below
				// and the merge table only see one spelling of each visibility.
				if ( memberVisibility == SciProperty.Protected_Internal )
					memberVisibility = SciProperty.Protected_Internal;
				else if ( memberVisibility == SciProperty.Friend )
					memberVisibility = SciProperty.Internal;

				// the stricter of the type's and the member's visibility applies
				SciProperty sp = memberVisibility;
				if ( sp == SciProperty.Public )
				{
					return rule;
				}
				else if ( ( sp == SciProperty.Protected_Internal ) ||
					( sp == SciProperty.Protected_Internal ) )
				{
					rule.MergeWith( new AccessRule( declaration, SciProperty.Protected_Internal ) );
					return rule;
				}
				else if ( sp == SciProperty.Protected )
				{
					rule.MergeWith( new AccessRule( declaration, SciProperty.Protected ) );
					return rule;
				}
				else if ( ( sp == SciProperty.Internal ) ||
					( sp == SciProperty.Friend ) )
				{
					// Internal carries no type, because it is bounded by the assembly and not by a
					// declaration, so the merged rule keeps whatever type the outer rule had.
					rule.MergeWith( new AccessRule( SciProperty.Internal ) );
					return rule;
				}
				else if ( sp == SciProperty.Private )
				{
					return new AccessRule( declaration, SciProperty.Private );
				}
				else
				{
					return rule;
				}
			}
			#endregion

			#region privates
			/// <summary>
			/// A top-level type maps straight to public or internal. A nested type is treated as a
			/// member of its containing class, so its reach is also capped by every enclosing
			/// class, recursing outward through ForMember.
			/// </summary>
			public static AccessRule ForType( SciElement type )
			{
				// the type that encloses the given type
				SciClass containingClass = ( ( SciClass ) type ).ContainingClass;

				// the visibility of the given type
				SciProperty sp = ClsUtil.GetEffectiveProperty( type );

				if ( containingClass == null )
				{
					SciProperty p = sp;
					if ( p == SciProperty.Public )
						return new AccessRule( SciProperty.Public );
					else if (
						( p == SciProperty.Internal ) ||
						( p == SciProperty.Friend ) )
						return new AccessRule( SciProperty.Internal );
					else
						return null;
				}
				else
				{
					return ForMember( containingClass, sp );
				}
			}

			#endregion

			/// <summary>
			/// constructor
			/// </summary>
			/// <param name="visibility"></param>
			protected AccessRule( SciProperty visibility )
			{
				this.visibility = visibility;
				this.typeDeclaration = null;
			}
			/// <summary>
			/// constructor
			/// </summary>
			/// <param name="typeDeclaration"></param>
			/// <param name="visibility"></param>
			protected AccessRule( SciElement typeDeclaration,
				SciProperty visibility )
			{
				this.typeDeclaration = typeDeclaration;
				this.visibility = visibility;
			}

			private SciProperty visibility = SciProperty.Public;
			private SciElement typeDeclaration = null;
			#region static init private

			// Each row maps the visibility of another rule to the stricter of the two visibilities.
			static AccessRule()
			{
				// Each row must hold all five visibilities, because MergeWith unboxes the
				// looked-up cell directly. Friend forms are never keys here, so callers convert
				// them to the internal forms before merging.
				mergeTable = new Hashtable();
				Hashtable h = new Hashtable();
				h.Add( SciProperty.Public, SciProperty.Public );
				h.Add( SciProperty.Internal, SciProperty.Internal );
				h.Add( SciProperty.Protected_Internal, SciProperty.Protected_Internal );
				h.Add( SciProperty.Protected, SciProperty.Protected );
				h.Add( SciProperty.Private, SciProperty.Private );
				mergeTable.Add( SciProperty.Public, h );

				h = new Hashtable();
				h.Add( SciProperty.Public, SciProperty.Internal );
				h.Add( SciProperty.Internal, SciProperty.Internal );
				h.Add( SciProperty.Protected_Internal, SciProperty.Internal );
				h.Add( SciProperty.Protected, SciProperty.Protected );
				h.Add( SciProperty.Private, SciProperty.Private );
				mergeTable.Add( SciProperty.Internal, h );

				h = new Hashtable();
				h.Add( SciProperty.Public, SciProperty.Protected_Internal );
				h.Add( SciProperty.Internal, SciProperty.Internal );
				h.Add( SciProperty.Protected_Internal, SciProperty.Protected_Internal );
				h.Add( SciProperty.Protected, SciProperty.Protected );
				h.Add( SciProperty.Private, SciProperty.Private );
				mergeTable.Add( SciProperty.Protected_Internal, h );

				h = new Hashtable();
				h.Add( SciProperty.Public, SciProperty.Protected );
				h.Add( SciProperty.Internal, SciProperty.Protected );
				h.Add( SciProperty.Protected_Internal, SciProperty.Protected );
				h.Add( SciProperty.Protected, SciProperty.Protected );
				h.Add( SciProperty.Private, SciProperty.Private );
				mergeTable.Add( SciProperty.Protected, h );
					
				h = new Hashtable();
				h.Add( SciProperty.Public, SciProperty.Private );
				h.Add( SciProperty.Internal, SciProperty.Private );
				h.Add( SciProperty.Protected_Internal, SciProperty.Private );
				h.Add( SciProperty.Protected, SciProperty.Private );
				h.Add( SciProperty.Private, SciProperty.Private );
				mergeTable.Add( SciProperty.Private, h );
			}
			#endregion

			/// <summary>
			/// Narrows this rule to the stricter of this rule and <code>other</code>.
			/// </summary>
			/// <param name="other"></param>
			public void MergeWith( AccessRule other )
			{
				// Row is this rule's visibility and column is the other rule's, and the cell is
				// the stricter of the two. For example, a rule at internal merged with one at
				// protected becomes protected, and anything merged with private becomes private.
				Hashtable prop = (Hashtable)mergeTable[visibility];
				SciProperty prop1 = (SciProperty)prop[other.visibility];

				// The declaring type is carried over only when the other rule names one, so
				// protected and private checks in CanAccess still have a type to compare against.
				if ( other.typeDeclaration != null )
					typeDeclaration = other.typeDeclaration;

				visibility = prop1;
			}

			/// <summary>
			/// Returns the base class of the given class or null.
			/// </summary>
			/// <param name="klass">type</param>
			/// <returns>base class, or null if there is none</returns>
			public static SciClass GetBaseClass( SciClass klass )
			{
				// Only the first entry of the extends list is taken as the base class. An empty
				// list means no base class.
				IEnumerator it = klass.ExtendsList.Inheritences.GetEnumerator();
				if ( it.MoveNext() )
				{
					SciInheritance ih = (SciInheritance)it.Current;
					return (SciClass)( (SciReference)ih ).ReferencedElement;
				}
				else
				{
					return null;
				}
			}

			/// <summary>
			/// Checks whether the class is "System.Object".
			/// </summary>
			/// <param name="klass"></param>
			/// <returns></returns>
			public static bool IsObjectClass( SciClass klass )
			{
				return klass.QualifiedName.Equals( "System.Object" );
			}

			/// <summary>
			/// Checks whether <code>klass</code> extends <code>superClass</code>, excluding System.Object.
			/// </summary>
			/// <param name="klass"></param>
			/// <param name="superClass"></param>
			/// <returns></returns>
			private static bool IsSubclassOf( SciClass klass, SciClass superClass )
			{
				// The first base class is taken before comparing, so a class is never its own
				// subclass here. The walk stops at System.Object, or when no base class is listed.
				do
				{
					klass = GetBaseClass( klass );
					if ( klass == superClass )
						return true;
				} while ( ( klass != null ) && ( !IsObjectClass( klass ) ) );

				return false;
			}
			
			/// <summary>
			/// Checks whether <code>klass</code> or one of its base classes implements the interface <code>iface</code>.
			/// </summary>
			private static bool Implements( SciClass klass, SciClass iface )
			{
				if ( klass == null || iface == null )
					return false;

				if ( iface.Kind != SciElementKind.Interface )
					return false;

				// Walks up the base chain, because an interface implemented by a base class is
				// also implemented by the derived class. Only the direct implements list of each
				// class is inspected, not interfaces inherited by interfaces.
				while ( ( !IsObjectClass( klass ) ) )
				{
					IEnumerator it = klass.ImplementsList.Inheritences.GetEnumerator();

					while ( it.MoveNext() )
					{
						SciInheritance ih = ( SciInheritance ) it.Current;
						SciElement ref1 = ( ( SciReference ) ih ).ReferencedElement;
						if ( ref1 == iface )
							return true;
					}

					klass = GetBaseClass( klass );
					if ( klass == null )
						return false;
				}

				return false;
			}

			/// <summary>
			/// Checks whether <code>derived</code> is <code>baseType</code> or is derived from it
			/// by inheritance or by implementing it.
			/// </summary>
			/// <param name="baseType">the base type</param>
			/// <param name="derived">the type that may be derived</param>
			/// <returns>
			/// <code>true</code> if <code>derived</code> is or derives from <code>baseType</code>.<br> otherwise <code>false</code> .</br>
			/// </returns>
			private static bool IsSameOrBaseOf( SciElement baseType, SciElement derived )
			{
				// Equality is tested first, so a type always counts as related to itself without
				// walking any hierarchy.
				if ( baseType == derived )
					return true;

				return ( IsSubclassOf( (SciClass) derived, (SciClass) baseType ) ||
					Implements( (SciClass) derived, (SciClass) baseType ) );
			}

			/// <summary>
			/// Checks whether <code>outer</code> is <code>inner</code> or one of the classes enclosing <code>inner</code>.
			/// </summary>
			/// <param name="outer">the enclosing type</param>
			/// <param name="inner">the type that may be nested</param>
			/// <returns>
			/// <code>true</code> if <code>inner</code> is or is nested in <code>outer</code>.<br> otherwise <code>false</code> .</br>
			/// </returns>
			private static bool IsSameOrEnclosing( SciElement outer, SciElement inner )
			{
				if ( outer == inner )
					return true;

				// Climbs through every enclosing class, not just the direct one, so deeply nested
				// types still match an outer type.
				for ( SciClass e = ( (SciClass) inner).ContainingClass;
					e != null; e = e.ContainingClass )
				{
					if ( e == outer )
						return true;
				}
				return false;
			}				

			/// <summary>
			/// Checks whether the type described by this rule may be used by a declaration described by <code>other</code>.
			/// </summary>
			/// <param name="other"></param>
			/// <returns></returns>
			public bool CanAccess( AccessRule other )
			{
				switch ( visibility )
				{
					case SciProperty.Public:
						return true;
					case SciProperty.Internal:
						SciProperty prop1 = other.visibility;
						if ( ( prop1 == SciProperty.Private ) ||
							( prop1 == SciProperty.Internal ) )
							return true;
						else
							return false;
					// For a protected internal type, a public declaration is too wide and an
					// internal one is covered by the assembly part. Anything narrower must sit in
					// the same type as the declaration or in a type that derives from it.
					case ( SciProperty.Protected_Internal ):
						{
							prop1 = other.visibility;
							if ( prop1 == SciProperty.Public )
								return false;
							else if ( prop1 == SciProperty.Internal )
								return true;
							else
								return IsSameOrBaseOf( typeDeclaration, other.typeDeclaration );
						}
					// A protected type can only be exposed by protected or private declarations
					// inside the declaring type or a type derived from it. Every wider visibility
					// reaches code outside that hierarchy.
					case ( SciProperty.Protected ):
						{
							prop1 = other.visibility;
							if ( ( prop1 == SciProperty.Public ) ||
								( prop1 == SciProperty.Internal ) ||
								( prop1 == SciProperty.Protected_Internal ) )
								return false;
							else
								return IsSameOrBaseOf( typeDeclaration, other.typeDeclaration );
						}
					// A private type is usable only by private declarations within its own
					// declaring type or a type nested inside it.
					case SciProperty.Private:
						{
							prop1 = other.visibility;
							if ( ( SciProperty.Private != prop1 ) )
								return false;
							else
								return IsSameOrEnclosing( typeDeclaration, other.typeDeclaration );
						}
					// Visibilities outside the five known ones are not restricted.
					default:
						return true;
				}
			}
		}
		#endregion			
	}
}
