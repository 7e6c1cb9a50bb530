/*
 * Pseudo-class of a special unit, built the same way as SourceClass but derived from
 * SourceElementContainer. It serves child elements for in-project type nodes through
 * SourceTypeEnumerator. Its name comes from the unit when the unit declares exactly one type name.
 * Unlike SourceClass, it can never be renamed.
 */
using System.Collections;

using Elrevia.SCI;
using Elrevia.ESD;

namespace Elrevia.Delphi.SCI
{
	/// <summary>
	/// Summary description for SourceClass which represents SciClass cooresponding to
	/// special file unit - with an pseudo-class which has the same name as a file.
	/// </summary>
	internal class SourceClassSpecial: SourceElementContainer, SciClass
	{
		UnitNode unit;
		NamedNode classRef;
		SourceFile mainFile;

		internal NamedNode Classref()
		{
			return classRef;
		}

		internal SourceClassSpecial(SourceProject project, SourceNamespace parent, NamedNode node, UnitNode unit):
			base(project, parent, node)
		{
			this.unit = unit; 
			classRef = node;
		}

		internal override IEnumerable GetChildrenFor(object data)
		{			
			if (data is TypeNode)
			{
				TypeNode tn = data as TypeNode;
				if (InProject(tn))
					return new NodeList(new ArrayList(), new SourceTypeEnumerator(project, this, tn));
			}
			return null;
		}

		internal NamedNode TypeReference
		{
			get { return this.classRef; }
		}

		internal override string UniqueName 
		{
			get 
			{ 
				if (unit!=null && unit.typeNames != null && unit.typeNames.Length == 1 && unit.typeNames[0].name != null)
					return unit.typeNames[0].name; 
				else
					return null;
			}
		}

		internal override SciElementKind Kind 
		{
			get { return SciElementKind.seClass; }
		}
		
		#region TokenElement

		public override bool CanSetName( string newName )
		{
			// Renaming is refused for every name, so the class keeps the name its unit gives it.
			return false;
		}
        
		#endregion				
	}
}
