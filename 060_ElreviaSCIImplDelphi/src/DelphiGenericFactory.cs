/*
 * Builds Delphi source text and in-memory files for the shared generic factory. Each Wrap method
 * places a code fragment inside a minimal unit: a class, members, an expression, a parameter, a
 * code block or a type. CreateFile then parses that text as a DelphiSourceFile held in a
 * PlatformFileImpl. GetClass and GetClasses read the classes back out of the namespace
 * declarations of a parsed file. isTemporary tells these generated files apart from real ones by
 * their platform file type.
 */
using System;
using System.Collections.Generic;

using Elrevia.SCI;
using Elrevia.SCI.Impl.Common;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Expressions;

using VFS;
using System.Collections;

#pragma warning disable 1591

namespace Elrevia.SCI.Impl.Delphi
{
  internal class DelphiGenericFactory : AbstractGenericFactory
  {
	/// <summary>
	/// Returned by Project and handed to every DelphiSourceFile that CreateFile builds.
	/// </summary>
	private DelphiProject project;
	
	internal DelphiGenericFactory(DelphiProject project)
	  : base()
	{
	  this.project = project;
	}

	protected override SourceProject Project
	{
	  get { return project; }
	}

	/// <summary>
	/// Returns the first class inside any namespace declaration, or null if there is none. A
	/// SourceClassPart is turned into a class through CreateClass. A ready SciClass is returned as
	/// it stands unless it is the unit class.
	/// </summary>
	protected override SciClass GetClass(SciFile file)
	{
	  foreach (SciObject obj in file.DeclaredElements)
	  {
		if (obj is SourceNamespaceDeclaration)
		{
		  SourceNamespaceDeclaration ns = obj as SourceNamespaceDeclaration;
		  foreach (SciObject obj2 in ns.childs)
		  {
			if (obj2 is SourceClassPart)
			  return CreateClass(obj2 as SourceClassPart);
			else if(obj2 is SciClass)
			  if(((SciElement)obj2).Kind != SciElementKind.UnitClass) // the unit class every namespace declaration holds first
				return (SciClass)obj2;
		  }
		}

	  }
	  return null;
	}

	/// <summary>
	/// Lazily yields every class found in the file's namespace declarations. Ready SciClass entries
	/// are filtered by kind Other here, not by UnitClass as in GetClass.
	/// </summary>
	protected override IEnumerable GetClasses(SourceFile file)
	{
	  foreach (SciObject obj in file.childs)
	  {
		if (obj is SourceNamespaceDeclaration)
		{
		  SourceNamespaceDeclaration ns = obj as SourceNamespaceDeclaration;
		  foreach (SciObject obj2 in ns.childs)
		  {
			if (obj2 is SourceClassPart)
			  yield return CreateClass(obj2 as SourceClassPart);
			else if(obj2 is SciClass)
			  if(((SciElement)obj2).Kind != SciElementKind.Other)
				yield return obj2;
		  }
		}
	  }
	}

	/// <summary>
	/// Puts the text in the interface section of a unit named Untitled that has an empty
	/// implementation section.
	/// </summary>
	protected override string WrapClass(string text)
	{
	  return "unit Untitled;\n\ninterface\n" + text + "\n\nimplementation\nend.";
	}

	/// <summary>
	/// With an enum context the text becomes the value list of a type A, so "Red, Green" gives "A =
	/// (Red, Green);". With any other context, including null, it becomes the body of class Class1.
	/// </summary>
	protected override string WrapMembers(string text, SciClass context)
	{
	  if(context != null && ((SciElement)context).Kind == SciElementKind.Enum)
		return WrapClass("type\nA = (" + text + ");");
	  return WrapClass("type\nClass1 = class\n" + text + "\nend;");
	}

	protected override string WrapExpression(string text)
	{
	  // For example, "1 + 2" yields "var i : integer = 1 + 2;" inside Class1, because the null
	  // context takes the class path.
	  return WrapMembers("var\ni : integer = " + text + ";\n", null);
	}

	protected override string WrapParameter(string text)
	{
	  // The text becomes the parameter list of Method1 declared in Class1.
	  return WrapMembers("procedure Method1(" + text + ");", null);
	}

	protected override string WrapCodeBlock(string text)
	{
		// Does not go through WrapClass. Class1 declares Meth1 in the interface section, and the
		// text comes right after the implementation heading "procedure Class1.Meth1;", followed by
		// "end.".
		return "unit Untitled;\n\ninterface\ntype Class1 = class procedure Meth1; end;\nimplementation\nprocedure Class1.Meth1;\n" + text + "\n end.";
	}

	protected override string WrapType(string text)
	{
		// The text is used as the type of the field Field of Class1.
		return "unit Untitled;\ninterface\ntype Class1 = class var Field: " + text + "\n; \nend;\nimplementation\nend.";
	}

	protected override SciExpression createExpression(string text)
	{
	  return new DelphiTextExpression(text);
	}

	protected override VFS.PlatformFile CreatePlatformFile(string name, string text)
	{
	  return new PlatformFileImpl(name, text);
	}

	protected override SourceFile CreateFile(string text)
	{
	  // Every generated file gets the same name, so isTemporary checks the platform file type
	  // rather than the name.
	  return new DelphiSourceFile(CreatePlatformFile("FromGenericFactory", text), Project);
	}

	internal static bool isTemporary(SourceFile f)
	{
		return f.platformFile is PlatformFileImpl;
	}

	/// <summary>
	/// Memory-only platform file: its text lives in a field, the time stamp is always 0, Remove
	/// does nothing, Move reports false, and it has no parent.
	/// </summary>
	internal class PlatformFileImpl : VFS.PlatformFile, VFS.PlatformEntity
	{
	  private readonly string name;
	  /// <summary>
	  /// Not readonly, because the Text setter replaces it.
	  /// </summary>
	  private string text;
	  
	  internal PlatformFileImpl(string name, string text)
	  {
		this.name = name;
		this.text = text;
	  }

	  string VFS.PlatformFile.Text
	  {
		get { return text; }
		set { text = value; }
	  }

	  long VFS.PlatformFile.TimeStamp
	  {
		get { return 0; }
	  }

	  void VFS.PlatformFile.Remove()
	  {
	  }

	  bool VFS.PlatformFile.Move(string newPath)
	  {
		return false;
	  }

	  bool VFS.PlatformFile.IsSource
	  {
		get { throw new Exception("The method or operation is not implemented."); }
	  }

	  #region PlatformFile Members

	  /// <summary>
	  /// Public member that always returns null, separate from the explicit PlatformEntity.Project.
	  /// </summary>
	  public VFS.PlatformProject Project
	  {
		get { return null; }
	  }
	  #endregion

	  #region PlatformEntity Members

	  VFS.EntityKind VFS.PlatformEntity.Kind
	  {
		get { return VFS.EntityKind.File; }
	  }
	  string VFS.PlatformEntity.FullName
	  {
		get { return this.name; }
	  }
	  string VFS.PlatformEntity.Name
	  {
		get { return this.name; }
		// The assigned value is ignored; the name stays the one given to the constructor.
		set { }
	  }
	  VFS.PlatformEntity VFS.PlatformEntity.Parent
	  {
		get { return null; }
	  }
	  VFS.PlatformProject VFS.PlatformEntity.Project
	  {
		get { throw new Exception("The method or operation is not implemented."); }
	  }

	  #endregion
	}
  }
}
