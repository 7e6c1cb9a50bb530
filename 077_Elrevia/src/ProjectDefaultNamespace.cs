/*
 * Names a project's root namespace after its DefaultNamespace property. The property is read again
 * each time, so the name follows changes to the project setting.
 */
using System;
using EnvDTE;

using Elrevia.SCI;
using Elrevia.SCI.VS;




#pragma warning disable 612


class ProjectDefaultNamespace: ClsProjectRootNamespace, Elrevia.SCI.SciNamespace
{
	internal ProjectDefaultNamespace(ClsProject prj) : base(prj)
	{ UpdateQualifiedName(); }

	private string GetDefaultNamespace()
	{
		return ReadDefaultNamespace( this.Project	);
	}

	internal static string ReadDefaultNamespace( Project prj )
	{
		return (string)prj.Properties.Item("DefaultNamespace").Value;
	}

	protected override string GetName()
	{ 	return GetDefaultNamespace(); }

	protected internal override string getQualifiedName()
	{ 	return GetDefaultNamespace(); 	}

	Elrevia.SCI.SciNamespace Elrevia.SCI.SciNamespace.ParentNamespace()
	{ 	return  (Elrevia.SCI.SciNamespace)ParentSciObject; 	}


	/// <summary>
	/// Has no parent when the qualified name is empty. Otherwise the parent is the project's root
	/// namespace.
	/// </summary>
	internal override Elrevia.SCI.SciObject ParentSciObject
	{
		get
		{
			if (((ClsElement)this).SavePreviousQualifiedName().QualifiedName.Equals(string.Empty))
				return null;

			return ((ClsObject)this).AsObject().Project.RootNamespace;
		}
	} 
}
