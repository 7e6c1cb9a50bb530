using System;
using Elrevia.Together.InternalAPI.Util;

namespace Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors
{

	/// <summary>
	/// Chooses a classifier (class, interface or association class)
	/// for the 'type' property of an element.
	/// </summary>
	public class ClassifierEditor : ChooseSingleElementEditor
	{
		static private Hashset VISIBLE_REG_CLASSES = new Hashset() ;
		static private Hashset SELECTABLE_REG_CLASSES = new Hashset();

		/// <summary>
		/// Namespaces, projects and category diagrams appear only so classifiers can be reached;
		/// they cannot be chosen.
		/// </summary>
		static ClassifierEditor()
		{
			VISIBLE_REG_CLASSES.AddRange( new String[] {
				"mt:Project" ,
				"mt:design:Namespace" ,
				"mt:design:Class",
				"mt:design:Interface" ,
				"mt:design:AssociationClass",
				"Category_Diagram" } );

			SELECTABLE_REG_CLASSES.AddRange( new String[] {
					"mt:design:Class",
					"mt:design:Interface",
					"mt:design:AssociationClass" } );
		}

		public ClassifierEditor( String id, Elrevia.Together.OpenAPI3.Model.Elements.Element element,
			String titleKey, String helpKeyword ) :	base( id, element, titleKey, helpKeyword ) {}

		public ClassifierEditor( Elrevia.Together.OpenAPI3.Model.Elements.Element element ) : this(
			"$property.common.type_editor",
			element, "property.editor.type.title", "Help.Topic.ChooseTypeDialog" ) {}

		/// <summary>
		/// The helpKeyword argument is ignored and the element is null, so the base constructor
		/// stores no entity.
		/// </summary>
		public ClassifierEditor( String id, String helpKeyword ) : this (
			id, null, null, "Help.Topic.ChooseTypeDialog" ) {}
		

		/// <summary>
		/// Returns the register-classes shown in the chooser tree.
		/// </summary>
		override protected Hashset getVisibleRegClasses()
		{
			return VISIBLE_REG_CLASSES ;			
		}

		/// <summary>
		/// Returns the register-classes that can be chosen.
		/// </summary>
		override protected Hashset getSelectableRegClasses()
		{
			return SELECTABLE_REG_CLASSES ;
		}
	}
}
