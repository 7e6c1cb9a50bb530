/*
 * Defines the property editors for class diagram elements: three choosers that pick the
 * destinations of a generalization or implementation link from a class or interface, and two combo
 * boxes with fixed value lists for class visibility and operation stereotypes. Each chooser fills
 * its class sets once in a static constructor. It then hands the same sets to every instance
 * through the two overrides, which the base editor calls to decide what to show and what may be
 * picked.
 */
using System;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Properties.Editors
{
	internal class ClassExtendsEditor : ChooseLinkDestinationEditor
	{
		/// <summary>
		/// Shared by all instances and filled once by the static constructor before first use.
		/// </summary>
		private static Hashset visibleClasses = new Hashset();
		private static Hashset selectableClasses = new Hashset();

		static ClassExtendsEditor()
		{
			// The element classes that a generalization link from a class may point to become the
			// pick list. The visible set adds the project, namespace and category diagram entries,
			// which are shown but are not selectable unless the lookup returned them too.
			string[] values = ChooseLinkDestinationEditor.getLinkDestinations("rc:design:Class", "rc:design:GeneralizationLink");
			selectableClasses.AddRange(values);
			visibleClasses.AddRange(values);
			visibleClasses.AddRange(new String[] { "Project", "rc:design:Namespace", "Category_Diagram" });
		}

		public ClassExtendsEditor(Element element)
			: base("$property.editor.design.classextends_editor", element, "property.editor.extendsdlg.title", "Help.Topic.ClassExtendsDialog", "rc:design:GeneralizationLink")
		{
		}

		protected override Hashset getVisibleRegClasses()
		{
			return visibleClasses;
		}

		protected override Hashset getSelectableRegClasses()
		{
			return selectableClasses;
		}
	}

	internal class ClassVisibilityEditor : ComboBoxEditor
	{
		public ClassVisibilityEditor()
			: base("$property.editor.design.classvisibility_editor", true)
		{ }

		protected override string[,] GetData()
		{
			// Each row pairs the stored value with the resource key of its display text, read
			// through the provider returned below.
			string[,] data = new string[,] {
				                               {"public", "visibility.public"},
				                               {"protected", "visibility.protected"},
				                               {"package", "visibility.package"},
				                               {"private", "visibility.private"}
			                               };
			return data;
		}

		protected override IResProvider GetResourceProvider()
		{
			return ResourcesAccess.ResManager.CallerResourceProvider();
		}
	}

	internal class ImplementsEditor : ChooseLinkDestinationsEditor
	{
		private static Hashset visibleClasses = new Hashset();
		private static Hashset selectableClasses = new Hashset();

		static ImplementsEditor()
		{
			// Implementation link destinations from a class. The visible set also adds
			// rc:design:Class, so classes appear even where they are not among the selectable
			// destinations.
			string[] values = ChooseLinkDestinationsEditor.getLinkDestinations("rc:design:Class", "rc:design:ImplementationLink");
			selectableClasses.AddRange(values);
			visibleClasses.AddRange(values);
			visibleClasses.AddRange(new String[] { "Project", "rc:design:Class", "rc:design:Namespace", "Category_Diagram" });
		}

		public ImplementsEditor(Element element)
			: base("$property.editor.design.classimplements_editor", element, "property.editor.implementsdlg.title", "Help.Topic.ClassImplementsDialog", "rc:design:ImplementationLink")
		{
		}

		protected override Hashset getVisibleRegClasses()
		{
			return visibleClasses;
		}

		protected override Hashset getSelectableRegClasses()
		{
			return selectableClasses;
		}
	}

	internal class InterfaceExtendsEditor : ChooseLinkDestinationsEditor
	{
		private static Hashset visibleClasses = new Hashset();
		private static Hashset selectableClasses = new Hashset();

		static InterfaceExtendsEditor()
		{
			// Same scheme for interfaces: generalization destinations from an interface are
			// selectable, and classes are added only to the visible set.
			string[] values = ChooseLinkDestinationsEditor.getLinkDestinations("rc:design:Interface", "rc:design:GeneralizationLink");
			selectableClasses.AddRange(values);
			visibleClasses.AddRange(values);
			visibleClasses.AddRange(new String[] { "Project", "rc:design:Namespace", "rc:design:Class", "Category_Diagram" });
		}

		public InterfaceExtendsEditor(Element element)
			: base("$property.editor.design.interfaceextends_editor", element, "property.editor.extendsinterfacedlg.title", "Help.Topic.InterfaceExtendsDialog", "rc:design:GeneralizationLink")
		{
		}

		protected override Hashset getVisibleRegClasses()
		{
			return visibleClasses;
		}

		protected override Hashset getSelectableRegClasses()
		{
			return selectableClasses;
		}
	}

	internal class OperationStereotypeEditor : ComboBoxEditor
	{
		public OperationStereotypeEditor()
			: base("$property.editor.design.classoperation_stereotype_editor", false)
		{
		}

		protected override string[,] GetData()
		{
			// Stereotype keys are looked up in the core resource provider, not in the caller's
			// provider used by the visibility editor.
			string[,] data = new string[,] {
				                               {"constructor", "Stereotype.constructor"},
				                               {"destructor", "Stereotype.destructor"},
				                               {"update", "Stereotype.update"},
				                               {"query", "Stereotype.query"},
				                               {"external", "Stereotype.external"}
			                               };
			return data;
		}

		protected override IResProvider GetResourceProvider()
		{
			return ResourcesAccess.ResManager.CoreResourceProvider();
		}
	}
}
