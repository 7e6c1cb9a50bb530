using System;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Properties
{
	/// <summary>
	/// Chooser for the Activity property of a call behavior action
	/// </summary>
	internal class ActivityChooser : ChooseSingleElementEditor
	{
		// Regclasses that can be seen
		static private Hashset visible = new Hashset();
		// Regclasses that can be selected
		static private Hashset selectable = new Hashset();

		/// <summary>
		/// The sets are filled once per type and shared by all chooser instances. Namespaces,
		/// categories and the project are visible only so the tree can be browsed.
		/// </summary>
		static ActivityChooser()
		{
			visible.AddRange(new String[] { "Project", "rc:design:Namespace20", "Activity20", "Category_Diagram"});
			// Only activities and activity diagrams can be picked.
			selectable.AddRange(new String [] {"Activity20", "ActivityDiagram20"});
		}

		public ActivityChooser( Element element) : base("$property.editor.activity20.activity_chooser", element, "chooseactivity.dlg.title", "Help.Topic.ChooseActivityDialog")
		{}

		/// <summary>
		/// Get the regclasses that can be seen
		/// </summary>
		/// <returns></returns>
		protected override Hashset getVisibleRegClasses()
		{
			// The shared static set is returned, so a caller that changes it changes it for every
			// chooser.
			return visible;
		}

		/// <summary>
		/// Get the regclasses that can be selected
		/// </summary>
		/// <returns></returns>
		protected override Hashset getSelectableRegClasses()
		{
			return selectable;
		}
	}
}
