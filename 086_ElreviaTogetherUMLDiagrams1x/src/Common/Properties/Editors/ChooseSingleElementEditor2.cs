using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors
{

	/// <summary>
	/// Chooses an element from the project tree, allowing only elements
	/// the edited property can be set to.
	/// </summary>
	public abstract class ChooseSingleElementEditor2 : ChooseSingleElementEditor
	{
		/// <summary>
		/// When null, only the register-class rule from the base applies.
		/// </summary>
		private String m_sPropertyName;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="id">the id of this editor</param>
		/// <param name="element">the edited element</param>
		/// <param name="title">the key for the title of the chooser dialog window</param>
		/// <param name="helpKeyword">the associated help keyword</param>
		/// <param name="propertyName">the name of the property to test ( for Veto Exceptions )</param>
		public ChooseSingleElementEditor2( String id, Element element,
			String title, String helpKeyword, String propertyName )
			: base( id, element, title, helpKeyword )
		{
			m_sPropertyName = propertyName;
		}

		/// <summary>
		/// Narrows the base rule to elements the model would accept as the new value of
		/// PropertyName.
		/// </summary>
		protected override bool CanSelectElement( Element element )
		{
			bool ok = base.CanSelectElement( element );

			if( PropertyName != null )
			{
				Entity selected = ModelSearchHelper.GetEntity( element );
				// The qualified name is the same string EditValue would store, so the check
				// matches what will actually be set.
				try
				{
					ok &= EditedElement.canSetPropertyValue( PropertyName,
						selected.getPropertyValue( "$qualified_name" ) );
				}
				catch( VetoException )
				{
					ok = false;
				}
			}

			return ok;
		}

		protected String PropertyName { get { return m_sPropertyName; } }
	}
}
