/*
 * Represents a Delphi class declared in a source unit as an SCI class. It keeps the unit and
 * declaration node it was built from, and serves child elements through a SourceTypeEnumerator.
 * Its name is the unit's type name. Renaming first passes CanSetName, then edits the declaration
 * text and renames the token.
 */
using System.Collections;

using Elrevia.SCI;
using Elrevia.ESD;

namespace Elrevia.Delphi.SCI
{
	/// <summary>
	/// Summary description for SourceClass.
	/// </summary>
	internal class SourceClass: SourceContainer, SciClass
	{
		/// <summary>
		/// Unit the class was declared in; UniqueName and CanSetName both read its typeNames array.
		/// </summary>
		UnitNode unit;
		NamedNode classRef;
		SourceFile mainFile;

		internal NamedNode Classref()
		{
			return classRef;
		}

		internal SourceClass(SourceProject project, SourceNamespace parent, NamedNode node, UnitNode unit):
			base(project, parent, node)
		{
			this.unit = unit;
			// The same node given to the base constructor; Classref and TypeReference return it.
			classRef = node;
		}
		
		internal override IEnumerable GetChildrenFor(object data)
		{
			// Children are produced only for type nodes inside the project; any other data,
			// including null, yields null.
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
				// A name is reported only when the unit declares exactly one type name with a
				// non-null name; zero or several give null.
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

		public new string Language 
		{
			get { return project.Language; }
		}

        /// <summary>
        /// Query if element's name can be set to new one.
        /// </summary>
		public override bool CanSetName( string newName )
		{
			if (unit == null || unit.typeNames == null || unit.typeNames.Length != 1) 
				return false;
			if (!LanguageNamesPolicyDelphi.IsValidTypeName( newName )) 
				return false;
			// With null extra member names, only the names of the container's own objects are
			// checked for a clash.
			return SourceUtil.IsSafeTypeName( newName, Container, null );
		}

		#endregion

		#region SciClass
		
		#region SciElementCore 
		public new string Name
		{
			get { return base.Name; }
			set 
			{
				// An invalid or clashing name is dropped without raising an error.
				if (!CanSetName( value )) return;
				if (!ContainingFile.Writeable)				
				{
					// A read-only file is asked to become editable first; if that fails, the
					// rename stops before any text changes.
					if (!(ContainingFile as SourceFile).EditableFile(true)) return;
				}
				// The span (pos, len) of the declaration node is replaced with the denormalized
				// name, and only then is the token renamed to the plain value.
				NamedNode _target = (Target as NamedNode);
				(this as SourceElement).InsertReplaceStatement( _target.pos, _target.len, denormalize(value) );
				(this as SourceElement).TokenRename( value );
			}
		}
		#endregion

		#endregion
	}
}
