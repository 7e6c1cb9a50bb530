/*
 * Each editor chooses the destination of one kind of link from an element, such as a
 * generalization, an instantiation, a redefinition or a defining feature, for the class 2.0
 * property pages. Every editor fills two static metaclass sets once, in its static constructor,
 * and returns those same set objects from its overrides. The selectable set holds what may be
 * chosen. The visible set adds containers that are shown but cannot be chosen. The link-based
 * editors take their selectable metaclasses from getLinkDestinations for a source metaclass and a
 * link metaclass, so the choices follow what that link may connect.
 */
using System;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.Properties.Editors;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.Properties.Editors
{
	/// <summary>
	/// The class 2.0 property provider's editors, written from their callers on the 1.x class
	/// diagram's editors of the same kind, with the 2.0 metaclasses and links.
	/// </summary>
	internal class ClassExtendsEditor : ChooseLinkDestinationEditor
	{
		/// <summary>
		/// This set is shared by all instances, and the overrides hand out this one object, so
		/// changing it would change every ClassExtendsEditor at once.
		/// </summary>
		private static Hashset visibleClasses = new Hashset();
		private static Hashset selectableClasses = new Hashset();

		static ClassExtendsEditor()
		{
			// Whatever Class20 may reach through Generalization20 goes into both sets, so it is
			// both selectable and visible.
			string[] values = getLinkDestinations("rc:design:Class20", "Generalization20");
			selectableClasses.AddRange(values);
			visibleClasses.AddRange(values);
			// Project, namespaces and category diagrams are added only to the visible set, so they
			// appear in the chooser but cannot be picked.
			visibleClasses.AddRange(new String[] { "Project", "rc:design:Namespace20", "Category_Diagram" });
		}

		/// <summary>
		/// Passes the edited element to the base, together with the resource and help keys and
		/// Generalization20 as the link metaclass.
		/// </summary>
		public ClassExtendsEditor(Element element)
			: base("$property.editor.class20.classextends_editor", element, "property.editor.extendsdlg.title", "Help.Topic.ClassExtendsDialog", "Generalization20")
		{
		}

		protected override Hashset getVisibleRegClasses() { return visibleClasses; }

		protected override Hashset getSelectableRegClasses() { return selectableClasses; }
	}

	/// <summary>
	/// It derives from ChooseLinkDestinationsEditor rather than ChooseLinkDestinationEditor; that
	/// is the class whose static getLinkDestinations all these editors call.
	/// </summary>
	internal class InterfaceExtendsEditor : ChooseLinkDestinationsEditor
	{
		private static Hashset visibleClasses = new Hashset();
		private static Hashset selectableClasses = new Hashset();

		static InterfaceExtendsEditor()
		{
			string[] values = getLinkDestinations("rc:design:Interface20", "Generalization20");
			selectableClasses.AddRange(values);
			visibleClasses.AddRange(values);
			// Classes are visible so interfaces nested in them can be reached.
			visibleClasses.AddRange(new String[] { "Project", "rc:design:Namespace20", "rc:design:Class20", "Category_Diagram" });
		}

		public InterfaceExtendsEditor(Element element)
			: base("$property.editor.class20.interfaceextends_editor", element, "property.editor.extendsinterfacedlg.title", "Help.Topic.InterfaceExtendsDialog", "Generalization20")
		{
		}

		protected override Hashset getVisibleRegClasses() { return visibleClasses; }

		protected override Hashset getSelectableRegClasses() { return selectableClasses; }
	}

	/// <summary>Extends of an enumeration: the enumerations it generalizes.</summary>
	internal class EnumExtendsEditor : ChooseLinkDestinationEditor
	{
		private static Hashset visibleClasses = new Hashset();
		private static Hashset selectableClasses = new Hashset();

		static EnumExtendsEditor()
		{
			// The selectable set is fixed to Enumeration rather than read from
			// getLinkDestinations, so no other generalizable metaclass can be chosen here.
			selectableClasses.Add("Enumeration");
			// Class20 is visible here, as in the interface editor, so enumerations nested in
			// classes can be reached.
			visibleClasses.AddRange(new String[] { "Project", "rc:design:Namespace20", "rc:design:Class20", "Category_Diagram", "Enumeration" });
		}

		public EnumExtendsEditor(Element element)
			: base("$property.editor.class20.enumextends_editor", element, "property.editor.extendsdlg.title", "Help.Topic.ClassExtendsDialog", "Generalization20")
		{
		}

		protected override Hashset getVisibleRegClasses() { return visibleClasses; }

		protected override Hashset getSelectableRegClasses() { return selectableClasses; }
	}

	/// <summary>Extends of a data type: the data types it generalizes.</summary>
	internal class DataTypeExtendsEditor : ChooseLinkDestinationEditor
	{
		private static Hashset visibleClasses = new Hashset();
		private static Hashset selectableClasses = new Hashset();

		static DataTypeExtendsEditor()
		{
			// As with enumerations, only DataType can be picked, and the visible set adds the
			// containers and DataType itself.
			selectableClasses.Add("DataType");
			visibleClasses.AddRange(new String[] { "Project", "rc:design:Namespace20", "rc:design:Class20", "Category_Diagram", "DataType" });
		}

		public DataTypeExtendsEditor(Element element)
			: base("$property.editor.class20.datatypeextends_editor", element, "property.editor.extendsdlg.title", "Help.Topic.ClassExtendsDialog", "Generalization20")
		{
		}

		protected override Hashset getVisibleRegClasses() { return visibleClasses; }

		protected override Hashset getSelectableRegClasses() { return selectableClasses; }
	}

	/// <summary>The classifier an instance specification instantiates (its InstantiatesLink20).</summary>
	internal class InstantiatesEditor : ChooseLinkDestinationEditor
	{
		private static Hashset visibleClasses = new Hashset();
		private static Hashset selectableClasses = new Hashset();

		static InstantiatesEditor()
		{
			// The selectable metaclasses are those that an InstanceSpecification20 may reach
			// through InstantiatesLink20.
			string[] values = getLinkDestinations("InstanceSpecification20", "InstantiatesLink20");
			selectableClasses.AddRange(values);
			visibleClasses.AddRange(values);
			visibleClasses.AddRange(new String[] { "Project", "rc:design:Namespace20", "Category_Diagram" });
		}

		public InstantiatesEditor(Element element)
			: base("$property.editor.class20.instantiates_editor", element, "property.editor.instantiatesdlg.title", "Help.Topic.ObjectInstantiatesDialog", "InstantiatesLink20")
		{
		}

		protected override Hashset getVisibleRegClasses() { return visibleClasses; }

		protected override Hashset getSelectableRegClasses() { return selectableClasses; }
	}

	/// <summary>Redefines of a 2.0 attribute: attributes of the classifiers its owner generalizes or implements.</summary>
	internal class Attribute20RedefinesEditor : BasicRedefinesEditor
	{
		private static Hashset visibleRegClasses = new Hashset();
		private static Hashset selectableRegClasses = new Hashset();
		/// <summary>
		/// These are the link metaclasses returned by getLinkToDestinationsMetaclasses, the links
		/// from the attribute's owner that lead to the classifiers whose attributes may be
		/// redefined.
		/// </summary>
		private static Hashset linked = new Hashset();

		static Attribute20RedefinesEditor()
		{
			// The call is qualified with ChooseLinkDestinationsEditor because this class derives
			// from BasicRedefinesEditor, not from that class.
			string[] values = ChooseLinkDestinationsEditor.getLinkDestinations("rc:design:Attribute20", "RedefinesLink20");
			selectableRegClasses.AddRange(values);
			// The visible set gets no containers here, only the selectable metaclasses themselves.
			visibleRegClasses.AddRange(values);
			linked.AddRange(new string[] { "Implementation20", "Generalization20" });
		}

		public Attribute20RedefinesEditor(Element element) : base(element, "RedefinesLink20")
		{
		}

		protected override Hashset getVisibleRegClasses() { return visibleRegClasses; }

		protected override Hashset getSelectableRegClasses() { return selectableRegClasses; }

		protected override Hashset getLinkToDestinationsMetaclasses() { return linked; }
	}

	/// <summary>Redefines of a 2.0 operation, as the attribute's.</summary>
	internal class Operation20RedefinesEditor : BasicRedefinesEditor
	{
		private static Hashset visibleRegClasses = new Hashset();
		private static Hashset selectableRegClasses = new Hashset();
		private static Hashset linked = new Hashset();

		static Operation20RedefinesEditor()
		{
			// The source is the same as in the attribute editor, with Operation20 as the source
			// metaclass.
			string[] values = ChooseLinkDestinationsEditor.getLinkDestinations("rc:design:Operation20", "RedefinesLink20");
			selectableRegClasses.AddRange(values);
			visibleRegClasses.AddRange(values);
			linked.AddRange(new string[] { "Implementation20", "Generalization20" });
		}

		public Operation20RedefinesEditor(Element element) : base(element, "RedefinesLink20")
		{
		}

		protected override Hashset getVisibleRegClasses() { return visibleRegClasses; }

		protected override Hashset getSelectableRegClasses() { return selectableRegClasses; }

		protected override Hashset getLinkToDestinationsMetaclasses() { return linked; }
	}

	/// <summary>
	/// A slot's defining feature ("@definingFeature"): an attribute of the classifiers the slot's
	/// instance specification instantiates (the destinations of its InstantiatesLink20s).
	/// </summary>
	internal class DefiningFeatureEditor : ChooseSingleElementEditor2
	{
		/// <summary>
		/// One set serves as both the visible and the selectable metaclasses, so below the roots
		/// only Attribute20 elements are shown and can be chosen.
		/// </summary>
		private static Hashset attributes = new Hashset();

		static DefiningFeatureEditor()
		{
			attributes.Add("rc:design:Attribute20");
		}

		public DefiningFeatureEditor(Element element)
			: base("$property.editor.class20.defining_feature_editor", element, "property.editor.definingfeaturedlg.title", "Help.Topic.DefiningFeatureDialog", "@definingFeature")
		{
		}

		/// <summary>
		/// Walks every child of the slot's parent and keeps the destinations of its
		/// InstantiatesLink20 children.
		/// </summary>
		protected override System.Collections.ICollection getRoots()
		{
			Hashset roots = new Hashset();
			// The slot's parent must be a Container; any other parent makes this cast throw
			// InvalidCastException.
			EntityEnumeration children = ((Container)EditedElement.getParent()).childEntities();
			while (children.hasMoreElements())
			{
				Entity child = children.next();
				// Links whose destination is not an Entity are skipped, so with no such link among
				// the siblings the roots are empty and nothing can be chosen.
				if (child.getUniqueName().getMetaclass() == "InstantiatesLink20" && ((Link)child).Destination is Entity)
					roots.Add(((Link)child).Destination);
			}
			return roots;
		}

		protected override Hashset getVisibleRegClasses() { return attributes; }

		protected override Hashset getSelectableRegClasses() { return attributes; }
	}
}
