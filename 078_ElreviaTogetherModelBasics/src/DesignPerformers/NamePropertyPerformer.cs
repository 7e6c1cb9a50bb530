/*
 * A property performer for a name property, "$name" by default, that trims the value before
 * checking and setting it. CanSetValue adds name rules on top of the base check: a diagram name
 * must be non-empty, start with a letter, a digit or '@', and be accepted by CanSetName; any other
 * element may have an empty or whitespace name or one starting with a letter or digit. Setting
 * clears the element's cache for that property first and, for "$name", calls ClearPropertyCache
 * again with null afterwards. Adding properties is refused.
 */
using System;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.OpenAPI3.Model.Extension.Cache;

namespace Elrevia.Together.ModelBasics.DesignPerformers
{
	public class NamePropertyPerformer : PropertyPerformer
	{
		public NamePropertyPerformer( string propName ) : base( propName )
		{
		}

		public NamePropertyPerformer() : this( "$name" )
		{
		}

		protected override Property SetValue(Element element, string propName, string propValue, Element template )
		{
			if ( propValue != null )
				propValue = propValue.Trim();

			((PropertyCache)element).ClearPropertyCache( propName, false );
			Property result = base.SetValue( element, propName, propValue, template );
            
			switch ( propName )
			{
				case "$name":
					((PropertyCache)element).ClearPropertyCache( null, false );
					break;

			}

			return result;
		}

		protected override bool CanSetValue( Element element, string propName, string propValue, Element template )
		{
			// The trimmed value reaches both base.CanSetValue and checkName, so leading spaces
			// never fail the first-character test.
			if ( propValue != null )
				propValue = propValue.Trim();
			
			bool canSetValue = base.CanSetValue( element, propName, propValue, template );

			if ( canSetValue )
			{
				IDSElement dsElement = DMPerformerUtil.FindDSElement(element);
				canSetValue = checkName(propValue, dsElement);
			}
			return canSetValue;
		}

		protected override bool CanAddProperty( Element element, string propName, string propValue )
		{
			return  false;
		}

		protected override Property AddProperty( Element element, string propName, string propValue )
		{
			return null;
		}

		/// <summary>
		/// Returns false when an element of the same metaclass already has this name, and true
		/// otherwise. For a diagram it searches all diagrams; for anything else it walks the
		/// element's diagram tree recursively.
		/// </summary>
		private bool areConflictingNames( string name, Element element )
		{
			bool result = false;
			IDSElement dsElement = DMPerformerUtil.FindDSElement(element);

			if ( dsElement != null )
			{
				if ( dsElement is IDSDiagram )
				{
					result = findDiagramWithName( name, element.getUniqueName().getMetaclass() );
				}
				else
				{
					IDSDiagram diagram = DSUtils.getDiagram( dsElement );

					foreach ( IDSDiagramElement child in diagram.GetChildElements() )
					{
						result = isNameDuplicated( child, name, element.getUniqueName().getMetaclass() );
						if ( result ) break;
					}
				}
			}

			return !result;
		}

		private bool isNameDuplicated( IDSDiagramElement dsChild, string name, string metaclass  )
		{
			bool result = false;
			// A reference element and everything below it are skipped entirely.
			if ( dsChild.IsReference ) return false;
			
			string childMetaclass = dsChild.getProperty( "$metaclass" );

			if ( childMetaclass.Equals( metaclass ) )
			{
				result = name.Equals( dsChild.getProperty( "$name" ) );
			}

			// Children are still searched when the metaclass differs, so a match deeper in the
			// tree is found under an unrelated parent.
			if ( !result )
			{
				foreach ( IDSDiagramElement child in dsChild.GetChildElements() )
				{
					result = isNameDuplicated( child, name, metaclass );
					if ( result ) break;
				}
			}

			return result;
		}

		private bool findDiagramWithName( string name, string metaclass )
		{
			bool result = false;
			string t_metaclass;

			foreach ( IDSDiagram diagram in DesignModelAccess.Model.GetAllDiagrams() )
			{
				t_metaclass = diagram.getProperty( "$metaclass" );
				if ( t_metaclass.Equals( metaclass ) )
				{
					string diagramName = diagram.getProperty( "$name" );
					result = name.Equals( diagramName );
					if ( result ) break;
				}
			}
			return result;
		}

		private bool checkName( string name, IDSElement element )
		{
			bool checkNameResult;

			if ( element is IDSDiagram )
			{
				// Length is checked before index 0 is read: "" and "   " fail, "@main" and "1a"
				// pass this part.
				checkNameResult = name != null && name.Trim().Length > 0 && ( Char.IsLetterOrDigit( name, 0 ) || name[0] == '@' );
				checkNameResult &= ((IDSDiagram)element).CanSetName(name);
			}
			else
			{
				// An empty name passes because the length test short-circuits before the character
				// test; "_x" fails.
				checkNameResult = name != null && ( name.Trim().Length == 0 || Char.IsLetterOrDigit( name, 0 ) );
			}

			return checkNameResult;
		}
	}
}
