using System;
using System.Collections;
using System.IO;
using EnvDTE;
using VSLangProj;
using Elrevia.SCI;

namespace Elrevia.SCI.VS
{
public partial class ClsProject
{
	/// <summary>
	/// For VB, a wrapper namespace is added first, and only when the project has a non-empty
	/// default namespace; the project default namespace itself is always added. Other languages get
	/// a single project root namespace.
	/// </summary>
	internal void CreateRootNamespaces()
	{
		if("vbnet".Equals(AsSciProject().Language))
		{
			ProjectDefaultNamespace rnamespace = new ProjectDefaultNamespace(this);
			string qualifiedName = ((ClsElement)rnamespace).SavePreviousQualifiedName().QualifiedName;
			if(!ProjectDefaultNamespace.ReadDefaultNamespace(
				GetProject()
				).Equals(String.Empty))
			{
				nsStorage.Add((ClsElement)new DefaultNamespaceWrapper(this, rnamespace));
			}

			nsStorage.Add((ClsElement)rnamespace);
		}
		else
		{
			nsStorage.Add((ClsElement)new ClsProjectRootNamespace(this));
		}
	}

	/// <summary>
	/// Items are collected first and then added. A file that throws IOException while loading is
	/// skipped and does not stop the others from loading.
	/// </summary>
	internal void LoadProjectItems()
	{
		ArrayList al = new ArrayList();
		CollectProjectItems(al);
		// CollectProjectItems already filters by language, so this second IsSourceFile check
		// always passes for collected items.
		foreach(ProjectItem item in al)
		{
			if (IsSourceFile(item, AsSciProject().Language))
			{
				try
				{
					AddFile(item);
				}
				catch(IOException)
				{
				}
			}
		}
	}
	/*
	 * method iterates over project items searching for correct sci language items
	 */
	internal void CollectProjectItems(ArrayList al)
	{
		CollectProjectItems(al, GetProject().ProjectItems, AsSciProject().Language);
	}
	/*
	 * method iterates over project items searching for correct sci language items
	 */
	internal static void CollectProjectItems(ArrayList al, ProjectItems items, String language)
	{
		foreach(ProjectItem item in items)
		{
			if (IsSourceFile(item, language)) al.Add(item);
			CollectProjectItems(al, item.ProjectItems, language);
		}
	}
	/*
	 * method check /item/ on /language/. It returns true if /item/ has
	 * correct source
	 */
	internal static bool IsSourceFile(ProjectItem item, string language)
	{
		if (("csharp").Equals(language))
		{
			if (item.Name.EndsWith(".cs"))
			{
				return true;
			}
		}
		else if (("vbnet").Equals(language))
		{
			if (item.Name.EndsWith(".vb"))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Walks namespaces and classes recursively. For classes it also requests an enumerator over
	/// the inheritances, which may force them to load.
	/// </summary>
	internal static void TraverseElements(SciElement sciElement)
	{
		if (sciElement is SciNamespace)
		{
			foreach(SciElement element in ((SciContainer)((SciNamespace)sciElement)).Objects)
			{
				TraverseElements(element);
			}
		}
		else if(sciElement is SciClass)
		{
			SciClass sciClass = (SciClass)sciElement;
			foreach(SciElement element in ((SciContainer)sciClass).Objects)
			{
				TraverseElements(element);
			}
			
			IEnumerable en = sciClass.Inheritances;
			en.GetEnumerator();
		}
	}

	/// <summary>
	/// Works on a copy, because marking elements deleted can change the underlying caches. Elements
	/// with an empty name are skipped.
	/// </summary>
	private void fixForDeletion()
	{
		ArrayList markings = new ArrayList(GetAllElements());
		foreach(IDeletableQualified markable in markings)
		{
			string name = markable.QualifiedName;
			if (!"".Equals(name))
			{
				// Elements still found in the code model are adjusted to their current code
				// element. A lookup failure, or an element that is not a ClsObject, leads to
				// MarkDeleted, except for namespaces flagged IsArrival.
				try
				{
					CodeElement element = FindCodeElement(name);
					ClsObject obj = markable as ClsObject;
					if (obj == null) throw new Exception("Element "+name+"is not ClsObject");
					obj.adjustFor(element);
				}
				catch
				{
					ClsNamespace ns = markable as ClsNamespace;
					if(ns!=null && ns.IsArrival)
					{
						continue;
					}
					markable.MarkDeleted();
				}
			}
		}
	}

	SciProjectKind SciProject.Kind
	{
		get { return kind;}
	}
	String SciProject.Name
	{
		get { return GetProject().Name;}
	}
	String SciProject.Language
	{
		get { return ClsUtil.getLanguage(GetProject().CodeModel.Language);}
	}
	SciClass SciProject.FindClass(string qualifiedName)
	{
		Initialize();
		return getSciElementIn_PROJECT(qualifiedName) as SciClass;
	}
	SciClass SciProject.FindKnownClass(string qualifiedName)
	{
		return ResolveTypeName(qualifiedName) as SciClass;
	}
	SciMember SciProject.FindMember(string qualifiedName)
	{
		Initialize();
		return getSciElementIn_PROJECT(qualifiedName) as SciMember;
	}
	SciNamespace SciProject.FindNamespace(string qualifiedName)
	{
		Initialize();
		return getSciElementIn_PROJECT(qualifiedName) as SciNamespace;
	}
	SciFactory SciProject.GetFactory()
	{
		return GetModel().AsSciModel().GetFactory(AsSciProject().Language);
	}
	SciGenericFactory SciProject.GetGenericFactory()
	{
		return GetModel().AsSciModel().GetGenericFactory(AsSciProject().Language);
	}
	SciLanguageHelper SciProject.GetLanguageHelper()
	{
		return SciModelAccess.Model.GetLanguageHelper(AsSciProject().Language);
	}
	/// <summary>
	/// Unlike GetFile, this loads the project first, so it can find files before explicit
	/// initialization.
	/// </summary>
	SciFile SciProject.FindFile(string qualifiedName)
	{
		Initialize();
		if (qualifiedName == null) return null;
		return ffsProjectFiles.FindByName(qualifiedName);
	}
	SciFile SciProject.GetFile(string qualifiedName)
	{
		if (qualifiedName == null) return null;
		return ffsProjectFiles.FindByName(qualifiedName);
	}
	SciBlueprint SciProject.MatchBlueprints(SciMember member)
	{
		return null;
	}
	SciNamespace SciProject.RootNamespace
	{
		// The root namespace is stored under the empty qualified name.
		get{ return nsStorage.GetNamespace("");}
	}

	internal IEnumerable GetProjectItems()
	{
		return ffsProjectFiles.GetProjectItems();
	}
	internal IEnumerable GetFiles()
	{
		return ffsProjectFiles.GetFiles();
	}

	///// files and other management methods

	internal SciFile GetSciFile(ProjectItem target)
	{
		// GetFileName is called only to throw early for items with no file name. Any failure here
		// gives null, as does an unknown item.
		try
		{
			GetFileName(target);
			if (ffsProjectFiles.Contains(target))
			{
				ClsFile file = (ClsFile)ffsProjectFiles.GetByProjectItem(target);
				return file;
			}
		}
		catch
		{
		}
		return null;
	}

	internal void RemoveFile(ProjectItem item)
	{
		ffsProjectFiles.Remove(item);
	}

	/// <summary>
	/// The file is registered before syncing, so lookups made during the sync can already find it.
	/// </summary>
	internal ClsFile AddFile(ProjectItem item)
	{
		ClsFile csNewFile = new ClsFile(this, item);
		ffsProjectFiles.Add(csNewFile);
		csNewFile.SyncCodeModel(false);

		return csNewFile;
	}
	/// <summary>
	/// Nested files reload all their elements at once, instead of the partial sync that AddFile
	/// uses.
	/// </summary>
	internal ClsFile AddNestedFile(ProjectItem item, ClsFile file)
	{
		ClsFile csNewFile = new ClsFile(this, item, file);
		ffsProjectFiles.Add(csNewFile);
		csNewFile.ReloadAllElements();

		return csNewFile;
	}


	/// <summary>
	/// Returns null for statement, IDL, parameter and other kinds, and for event kinds whose code
	/// element has an unexpected shape. Callers must handle null.
	/// </summary>
	internal static ClsElement createElement_PROJECT(IDependencyProject project, CodeElement element)
	{
		ClsElement result;
		switch( element.Kind )
		{
			case vsCMElement.vsCMElementNamespace:
				result = new ClsNamespace(project,
					(CodeNamespace)element);
				break;
			case vsCMElement.vsCMElementVariable:
				result = new ClsField(project,
					(CodeVariable)element);
				break;
			case vsCMElement.vsCMElementFunction:
				CodeFunction func = (CodeFunction)element;
				SciElementKind kind = GetFunctionKind(func);
				switch(kind)
				{
						// property accessors
					case SciElementKind.Property_Get:
					case SciElementKind.Property_Set:
					case SciElementKind.Event_Add:
					case SciElementKind.Event_Remove:
						result = new ClsAccessor(project, func, kind);
						break;
					default:
						result = new ClsMethod(project, func);
						break;
				}
				break;
			case vsCMElement.vsCMElementClass:
			case vsCMElement.vsCMElementInterface:
			case vsCMElement.vsCMElementEnum:
			case vsCMElement.vsCMElementStruct:
			case vsCMElement.vsCMElementUnion:
			case vsCMElement.vsCMElementModule:
				result = new ClsClass(project, element);
				break;
			case vsCMElement.vsCMElementDelegate:
				result = new ClsDelegate(project,
					(CodeDelegate)element);
				break;
			case vsCMElement.vsCMElementProperty:
				// Special indexers are modeled as method members, not as compound properties.
				if(MethodMember.IsSpecialIndexer((CodeProperty)element))
				{
					result = new MethodMember(project, element);
				}
				else
				{
					result = new ClsCompoundMemberProperty(project, (CodeProperty)element);
				}
				break;
			case vsCMElement.vsCMElementEvent:
				if(element is CodeProperty) { //For C# property correspond to properties and events 
					result = new ClsCompoundMemberProperty(project, (CodeProperty)element);
				}
				else if(element is CodeVariable)
				{
					// simple event
					result = new ClsFieldEvent(project, (CodeVariable)element);
				}
				else result = null;
				break;
			case vsCMElement.vsCMElementEventsDeclaration:
				if (element is CodeVariable)
				{
					result = new ClsField(project, (CodeVariable)element);
				}
				else if (element is CodeFunction)
				{
					result = new ClsVBNetEvent(project, (CodeFunction)element);
				}
				else result = null;
				break;
			case vsCMElement.vsCMElementLocalDeclStmt:
			case vsCMElement.vsCMElementFunctionInvokeStmt:
			case vsCMElement.vsCMElementPropertySetStmt:
			case vsCMElement.vsCMElementAssignmentStmt:
			case vsCMElement.vsCMElementInheritsStmt:
			case vsCMElement.vsCMElementImplementsStmt:
			case vsCMElement.vsCMElementOptionStmt:
			case vsCMElement.vsCMElementDeclareDecl:
			case vsCMElement.vsCMElementDefineStmt:
			case vsCMElement.vsCMElementIncludeStmt:
			case vsCMElement.vsCMElementUsingStmt:
			case vsCMElement.vsCMElementImportStmt:
				result = null;
				break;
			case vsCMElement.vsCMElementIDLImport:
			case vsCMElement.vsCMElementIDLImportLib:
			case vsCMElement.vsCMElementIDLCoClass:
			case vsCMElement.vsCMElementIDLLibrary:
				result = null;
				break;
			case vsCMElement.vsCMElementParameter:
				result = null;
				break;
			case vsCMElement.vsCMElementOther:
			default:
				result = null;
				break;
		}
		return result;
	}

	private SciElement getSciElementIn_PROJECT(string qualifiedName)
	{
		if(qualifiedName == null) return null;
		if(ContainsElement(qualifiedName))
		{
			return (SciElement)FindElement(qualifiedName);
		}
		return null;
	}
	internal CodeElement FindCodeElement(string qualifiedName)
	{
		return ElementLookup.FindCodeElement(qualifiedName,
				getAllElements_PROJECT(), true,
				AsSciProject().Language);
	}

	/// <summary>
	/// When FunctionKind cannot be read, the function is treated as a plain function and ends up as
	/// METHOD. A getter or setter whose parent is neither a property nor an event throws.
	/// </summary>
	internal static SciElementKind GetFunctionKind(CodeFunction cfunc)
	{
		vsCMFunction functionKind;
		try
		{
			functionKind = cfunc.FunctionKind;
		}
		catch{ functionKind=vsCMFunction.vsCMFunctionFunction;}
		// For event parents, the get flag maps to EVENT_REMOVER and the set flag to EVENT_ADDER,
		// and the accessor factories downstream depend on this pairing.
		if ( ( functionKind & vsCMFunction.vsCMFunctionPropertyGet )
				!= 0 )
		{
			CodeElement ce = (CodeElement)(cfunc.Parent);
			switch( ce.Kind ){
				case vsCMElement.vsCMElementProperty:
					return SciElementKind.Property_Get;
				case vsCMElement.vsCMElementEvent:
					return SciElementKind.Event_Remove;
				default:
					throw new NotSupportedException("The CodeFunction parent kind " + ce.Kind.ToString());
			}
		}
		if( ( functionKind & vsCMFunction.vsCMFunctionPropertySet )
				!= 0 )
		{
			CodeElement ce = (CodeElement)(cfunc.Parent);
			switch( ce.Kind ){
				case vsCMElement.vsCMElementProperty:
					return SciElementKind.Property_Set;
				case vsCMElement.vsCMElementEvent:
					return SciElementKind.Event_Add;
				default:
					throw new NotSupportedException("The CodeFunction parent kind " + ce.Kind.ToString());
			}
		}
		switch( functionKind )
		{
			case vsCMFunction.vsCMFunctionPropertyLet:
				return SciElementKind.Property_Let;
			case vsCMFunction.vsCMFunctionConstructor:
				return SciElementKind.Constructor;
			case vsCMFunction.vsCMFunctionDestructor:
				return SciElementKind.Destructor;
			default:
				return SciElementKind.Method;
		}
	}

	internal static string GetFileName(ProjectItem item)
	{
		// Automation file name indexes start at 1, so this is the item's first file.
		return item.get_FileNames(1);
	}

	internal static String GetElementName(CodeElement target)
	{
		switch( target.Kind )
		{
			case vsCMElement.vsCMElementClass:
			case vsCMElement.vsCMElementVariable:
			case vsCMElement.vsCMElementNamespace:
			case vsCMElement.vsCMElementInterface:
			case vsCMElement.vsCMElementDelegate:
			case vsCMElement.vsCMElementEnum:
			case vsCMElement.vsCMElementStruct:
			case vsCMElement.vsCMElementUnion:
			case vsCMElement.vsCMElementEventsDeclaration:
			case vsCMElement.vsCMElementEvent:
			case vsCMElement.vsCMElementModule:
				return target.Name;
			case vsCMElement.vsCMElementFunction:
				return GetFunctionSignature((CodeFunction)target);
			case vsCMElement.vsCMElementProperty:
				return ClsCompoundMember.getSignature((CodeProperty)target);
			case vsCMElement.vsCMElementParameter:
				return target.Name;
			default:
				throw new NotSupportedException("Unknown kind: " + target.Kind.ToString());
		}
	}

	private static String GetFunctionSignature(CodeFunction func)
	{
		SciElementKind kind = GetFunctionKind(func);
		switch(kind)
		{
			case SciElementKind.Constructor:
				// A shared constructor gets a "static" suffix so that it does not collide with an
				// instance constructor of the same parameters. For example, "C()static" and "C()"
				// stay distinct.
				if (func.IsShared)
				{
					string staticParameters = ClsParameterList.JoinParameterText(func.Parameters);
					return func.Name + "(" + staticParameters + ")" + "static";
				}
				return func.Name + "(" + ClsParameterList.JoinParameterText(func.Parameters) + ")";
#if SCI_OTHER_VERSION_NAMES
			// that version's FUNCTION: the same value as Method below in 076
			case SciElementKind.FUNCTION:
#endif
			case SciElementKind.Method:
			case SciElementKind.Destructor:
				string parameters = ClsParameterList.JoinParameterText(func.Parameters);
				return func.Name + "(" + parameters + ")";
			case SciElementKind.Property_Get:
			case SciElementKind.Property_Set:
			case SciElementKind.Property_Let:
			case SciElementKind.Event_Add:
			case SciElementKind.Event_Remove:
				return ClsAccessor.AccessorDisplayName(func, kind);
			default:
				throw new Exception("Unexpected kind " + kind);
		}
	}

	/// <summary>
	/// Any exception during name building, including unsupported kinds, gives null instead of
	/// propagating.
	/// </summary>
	internal static String GetQualifiedName(CodeElement target)
	{
		try
		{
			switch( target.Kind )
			{
				case vsCMElement.vsCMElementNamespace:
				case vsCMElement.vsCMElementVariable:
				case vsCMElement.vsCMElementClass:
				case vsCMElement.vsCMElementStruct:
				case vsCMElement.vsCMElementDelegate:
				case vsCMElement.vsCMElementInterface:
				case vsCMElement.vsCMElementUnion:
				case vsCMElement.vsCMElementEnum:
				case vsCMElement.vsCMElementEventsDeclaration:
				case vsCMElement.vsCMElementEvent:
					return ClsUtil.FullNameFromVerbatimForm(target.FullName,
										ClsUtil.getSciLanguage(target));

				case vsCMElement.vsCMElementFunction:
				{
					CodeFunction func = (CodeFunction)target;
					SciElementKind kind = GetFunctionKind(func);
					switch(kind)
					{
						case SciElementKind.Property_Get:
						case SciElementKind.Property_Set:
						case SciElementKind.Event_Add:
						case SciElementKind.Event_Remove:
							return ClsAccessor.getQualifiedName(func, kind);
						default:
							return ClsMethod.BuildSignature(func);
					}
				}
				case vsCMElement.vsCMElementProperty:
					return ClsCompoundMember.getQualifiedName((CodeProperty)target);
				case vsCMElement.vsCMElementParameter:
					// parameters of accessors dos not have description in own declarations
					CodeParameter cp = (CodeParameter)target;
					return "parameter "
							+ ClsUtil.FullNameFromVerbatimForm(cp.FullName,
											ClsUtil.getLanguage(target.Language ))
							+ " of "
							+ GetQualifiedName(cp.Parent);
				default:
					if(target is CodeType)
					{
						return target.FullName;
					}
					throw new NotSupportedException("Unknown kind: " + target.Kind.ToString());
			}
		}
		catch
		{
			return null;
		}
	}
	/// <summary>
	/// Namespaces come first, then cached elements file by file; fixForDeletion walks them in this
	/// order.
	/// </summary>
	internal ICollection GetAllElements()
	{
		ArrayList markableList = new ArrayList();
		markableList.AddRange( nsStorage.GetNamespaces() );
		foreach(ClsFile csFile in ffsProjectFiles.GetFiles())
		{
			markableList.AddRange( csFile.GetCachedElements() );
		}
		return markableList;
	}

	string com.tormera.openapi.sci.SciProject.getLanguage()
	{
		return AsSciProject().Language;
	}
	object com.tormera.openapi.sci.SciProject.getProjectId()
	{
		return GetProject();
	}
	/// <summary>
	/// Only PROJECT and LIBRARY have a counterpart here. Any other kind throws.
	/// </summary>
	com.tormera.openapi.sci.SciProjectType com.tormera.openapi.sci.SciProject.getType()
	{
		switch(AsSciProject().Kind)
		{
			case SciProjectKind.Project:
				return com.tormera.openapi.sci.SciProjectType.PROJECT;
			case SciProjectKind.Library:
				return com.tormera.openapi.sci.SciProjectType.LIBRARY;
			default:
				throw new InvalidOperationException();
		}
	}
	com.tormera.openapi.sci.SciNamespace com.tormera.openapi.sci.SciProject.getRootNamespace()
	{
		return (com.tormera.openapi.sci.SciNamespace)AsSciProject().RootNamespace;
	}
	com.tormera.openapi.sci.@enum.SciProjectEnumeration com.tormera.openapi.sci.SciProject.dependencies()
	{
		return new SciProjectEnumerationAdapter(SciModelAccess.Model.GetDependencies(AsSciProject()));
	}
	com.tormera.openapi.sci.SciFactory com.tormera.openapi.sci.SciProject.getFactory()
	{
		return (com.tormera.openapi.sci.SciFactory)AsSciProject().GetFactory();
	}
	com.tormera.openapi.sci.SciGenericFactory com.tormera.openapi.sci.SciProject.getGenericFactory()
	{
		return (com.tormera.openapi.sci.SciGenericFactory)AsSciProject().GetGenericFactory();
	}
	com.tormera.openapi.sci.SciLanguageHelper com.tormera.openapi.sci.SciProject.getLanguageHelper()
	{
		return (com.tormera.openapi.sci.SciLanguageHelper)AsSciProject().GetLanguageHelper();
	}
	com.tormera.openapi.sci.SciVariable com.tormera.openapi.sci.SciProject.findGlobalVariable(string qualifiedName)
	{
		return null;
	}
	com.tormera.openapi.sci.SciFunction com.tormera.openapi.sci.SciProject.findGlobalFunction(string qualifiedName)
	{
		return null;
	}
	com.tormera.openapi.sci.SciNamespace com.tormera.openapi.sci.SciProject.findNamespace(string qualifiedName)
	{
		return (com.tormera.openapi.sci.SciNamespace)AsSciProject().FindNamespace(qualifiedName);
	}
	com.tormera.openapi.sci.SciClass com.tormera.openapi.sci.SciProject.findClass(string qualifiedName)
	{
		return (com.tormera.openapi.sci.SciClass)AsSciProject().FindClass(qualifiedName);
	}
	com.tormera.openapi.sci.SciClass com.tormera.openapi.sci.SciProject.findKnownClass(string qualifiedName)
	{
		return (com.tormera.openapi.sci.SciClass)AsSciProject().FindKnownClass(qualifiedName);
	}
	com.tormera.openapi.sci.SciMember com.tormera.openapi.sci.SciProject.findMember(string qualifiedName)
	{
		return (com.tormera.openapi.sci.SciMember)AsSciProject().FindMember(qualifiedName);
	}
	com.tormera.openapi.sci.SciFile com.tormera.openapi.sci.SciProject.findFile(string qualifiedName)
	{
		return (com.tormera.openapi.sci.SciFile)AsSciProject().FindFile(qualifiedName);
	}

}
}
