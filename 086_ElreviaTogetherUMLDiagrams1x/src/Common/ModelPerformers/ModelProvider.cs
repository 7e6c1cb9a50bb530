/*
 * Registers this module's model performers and property data with the extension provider for a
 * group, filling the registry once in the constructor by calling InitPerformers and then
 * InitPropertyData. Each addPerformer call ties a performer to an operation kind such as Create,
 * CProperty, ReferenceProperty, PostProperty, PasteElement or ChildReferences. Depending on the
 * overload, it also ties the performer to a property name, a metaclass or link type, and a
 * profile. Several entries share the single DelegatingToEntityPropertyPerformer.Instance, while
 * every other entry gets its own new performer object.
 */
using System.Drawing;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers.Create;
using Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers.Paste;
using Elrevia.Together.ModelBasics.DesignPerformers.PropertyReference;

namespace Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers
{
	/// <summary>
	/// Summary description for ModelProvider.
	/// </summary>
	internal class ModelProvider : ModelExtensionProvider
	{

		public ModelProvider(string group)
			: base(group)
		{
			InitPerformers();
			InitPropertyData();
		}

		private void InitPerformers()
		{
			addPerformer("Create", "Note Link", new NodeCreateNoteLinkPerformer());

			addPerformer("ReferenceProperty", "background_color", "mf:Classifier", new ColorPerformers.ColorPropertyPerformer());
			//The same for the design profile Classifier.
			addPerformer("ReferenceProperty", "background_color", "mf:design:Classifier", new ColorPerformers.ColorPropertyPerformer());

			// Changes to $name go to PostPropertyRefreshDependantsPerformer, and this overload
			// gives no metaclass.
			addPerformer("PostProperty", "$name", new PostPropertyRefreshDependantsPerformer());

			// Here the property argument is null, unlike the $name entry above, and the entry is
			// bound to the mf:defaultDiagram metaclass.
			addPerformer("PostProperty", null, "mf:defaultDiagram", new DefaultClassDiagramPostPropertyPerformer());
			addPerformer("CProperty", "text_only", "Note", new BooleanPropertyPerformer("text_only"));

			addPerformer("CProperty", "$description", "Category_Diagram", new AdvancedPropertyPerformer("$description", "$description"));

			// These two use the longer overload with null metaclass and null qualifier and the
			// design profile. Category_Diagram still keeps its own $description entry above, which
			// uses AdvancedPropertyPerformer.
			addPerformer("CProperty", "$description", null, null, "design", new DocCommentPropertyPerformer());
			addPerformer("CProperty", "@visibility", null, null, "design", new VisibilityPropertyPerformer());

			// Association link ends are registered in matching client and supplier groups:
			// visibility, unique, ordered, derived, derived union and navigability. Each flag uses
			// a BooleanPropertyPerformer built with the same property name it is registered under,
			// and navigability uses a dedicated performer per end.
			addPerformer("CProperty", "@clientVisibility", "rc:design:AssociationLink", new BaseVisibilityPropertyPerformer("@clientVisibility"));
			addPerformer("CProperty", "@clientIsUnique", "rc:design:AssociationLink", new BooleanPropertyPerformer("@clientIsUnique"));
			addPerformer("CProperty", "@clientIsOrdered", "rc:design:AssociationLink", new BooleanPropertyPerformer("@clientIsOrdered"));
			addPerformer("CProperty", "@clientIsDerived", "rc:design:AssociationLink", new BooleanPropertyPerformer("@clientIsDerived"));
			addPerformer("CProperty", "@clientIsDerivedUnion", "rc:design:AssociationLink", new BooleanPropertyPerformer("@clientIsDerivedUnion"));
			addPerformer("CProperty", "@clientNavigability", "rc:design:AssociationLink", new ClientNavigablePropertyPerformer());

			addPerformer("CProperty", "@supplierVisibility", "rc:design:AssociationLink", new BaseVisibilityPropertyPerformer("@supplierVisibility"));
			addPerformer("CProperty", "@supplierIsUnique", "rc:design:AssociationLink", new BooleanPropertyPerformer("@supplierIsUnique"));
			addPerformer("CProperty", "@supplierIsOrdered", "rc:design:AssociationLink", new BooleanPropertyPerformer("@supplierIsOrdered"));
			addPerformer("CProperty", "@supplierIsDerived", "rc:design:AssociationLink", new BooleanPropertyPerformer("@supplierIsDerived"));
			addPerformer("CProperty", "@supplierIsDerivedUnion", "rc:design:AssociationLink", new BooleanPropertyPerformer("@supplierIsDerivedUnion"));
			addPerformer("CProperty", "@supplierNavigability", "rc:design:AssociationLink", new SupplierNavigablePropertyPerformer());
			// @directed is one flag for the whole association link, not one per end.
			addPerformer("CProperty", "@directed", "rc:design:AssociationLink", new BooleanPropertyPerformer("@directed"));

			// The shared DelegatingToEntityPropertyPerformer.Instance serves @label,
			// @associationAsClass, @cardinality and @role, while @stereotype gets an
			// association-specific performer.
			addPerformer("ReferenceProperty", "@label", "rc:design:AssociationLink", DelegatingToEntityPropertyPerformer.Instance);
			addPerformer("ReferenceProperty", "@stereotype", "rc:design:AssociationLink", new AssociationLinkStereotypePropertyPerformer());
			addPerformer("ReferenceProperty", "@associationAsClass", "rc:design:AssociationLink", DelegatingToEntityPropertyPerformer.Instance);
			addPerformer("ReferenceProperty", "@cardinality", "rc:design:AssociationLink", DelegatingToEntityPropertyPerformer.Instance);
			addPerformer("ReferenceProperty", "@role",	"rc:design:AssociationLink", DelegatingToEntityPropertyPerformer.Instance);

			// The in-place performers come in pairs selected by a boolean, true for the client end
			// and false for the supplier end, across the three numbered variants.
			addPerformer("ReferenceProperty", "clientCardinality", "rc:design:AssociationLink", new AssociationLinkInplace1PropertyPerformer(true));
			addPerformer("ReferenceProperty", "supplierCardinality", "rc:design:AssociationLink", new AssociationLinkInplace1PropertyPerformer(false));
			addPerformer("ReferenceProperty", "$associationEndClientPropertiesInplace", "rc:design:AssociationLink", new AssociationLinkInplace2PropertyPerformer(true));
			addPerformer("ReferenceProperty", "$associationEndSupplierPropertiesInplace", "rc:design:AssociationLink", new AssociationLinkInplace2PropertyPerformer(false));
			addPerformer("ReferenceProperty", "$associationRoleClientInplace", "rc:design:AssociationLink", new AssociationLinkInplace3PropertyPerformer(true));
			addPerformer("ReferenceProperty", "$associationRoleSupplierInplace", "rc:design:AssociationLink", new AssociationLinkInplace3PropertyPerformer(false));

			// This list names exactly the eleven ReferenceProperty entries registered above for
			// rc:design:AssociationLink, excluding background_color, so the two sets must be kept
			// in step.
			addPerformer("ChildReferences", "rc:design:AssociationLink",
				new ChildPropertyReferencesPerformer(
					"@label",
					"@stereotype",
					"@associationAsClass",
					"@cardinality",
					"@role",
					"$associationEndClientPropertiesInplace",
					"$associationEndSupplierPropertiesInplace",
					"$associationRoleClientInplace",
					"$associationRoleSupplierInplace",
					"clientCardinality",
					"supplierCardinality"));

			// Implementation links delegate all four properties to the shared instance, and their
			// child reference list names the same four.
			addPerformer("ReferenceProperty", "@label", "rc:design:ImplementationLink", DelegatingToEntityPropertyPerformer.Instance);
			addPerformer("ReferenceProperty", "@stereotype", "rc:design:ImplementationLink", DelegatingToEntityPropertyPerformer.Instance);
			addPerformer("ReferenceProperty", "@clientRole", "rc:design:ImplementationLink", DelegatingToEntityPropertyPerformer.Instance);
			addPerformer("ReferenceProperty", "@supplierRole", "rc:design:ImplementationLink", DelegatingToEntityPropertyPerformer.Instance);

			addPerformer("ChildReferences", "rc:design:ImplementationLink",
				new ChildPropertyReferencesPerformer(
					"@label",
					"@stereotype",
					"@clientRole",
					"@supplierRole"));

			// Dependency links mirror implementation links, except that @stereotype has its own
			// DependencyLinkStereotypePropertyPerformer.
			addPerformer("ReferenceProperty", "@label", "rc:design:DependencyLink", DelegatingToEntityPropertyPerformer.Instance);
			addPerformer("ReferenceProperty", "@stereotype", "rc:design:DependencyLink", new DependencyLinkStereotypePropertyPerformer());
			addPerformer("ReferenceProperty", "@clientRole", "rc:design:DependencyLink", DelegatingToEntityPropertyPerformer.Instance);
			addPerformer("ReferenceProperty", "@supplierRole", "rc:design:DependencyLink", DelegatingToEntityPropertyPerformer.Instance);

			addPerformer("ChildReferences", "rc:design:DependencyLink",
				new ChildPropertyReferencesPerformer(
					"@label",
					"@stereotype",
					"@clientRole",
					"@supplierRole"));

			// $qualified_name is bound to the design profile, like $description above, whereas
			// $elementType uses the short overload with no metaclass.
			addPerformer("CProperty", "$qualified_name", null, null, "design", new QNamePropertyPerformer());
			addPerformer("CProperty", "$elementType", new TypePropertyPerformer());

			// Note links get matching Create and PasteElement performers, plus a link reference
			// updater registered at the end.
			addPerformer("PasteElement", "Note Link", new PasteNoteLinkPerformer());

			// PostMove takes only a performer, while PostUniqueNameChange passes null where a name
			// would go.
			addPerformer("PostMove", new PostMovePerformer());
			addPerformer("PostUniqueNameChange", null, new PostUniqueNameChangePerformer());

			// overriden default color from base module to avoid breaking changes
			addPerformer("ReferenceProperty", "background_color", "ConstraintLink",
				new Elrevia.Together.ModelBasics.DesignPerformers.ColorPropertyPerformer("background_color", Color.Magenta));
			// These two colors go through the base module's ColorPropertyPerformer, built with a
			// property name and a color: magenta for constraint links and blue for association
			// links. This differs from the ColorPerformers class used for classifiers.
			addPerformer("ReferenceProperty", "background_color", "rc:design:AssociationLink",
				new Elrevia.Together.ModelBasics.DesignPerformers.ColorPropertyPerformer("background_color", Color.Blue));

			addLinkReferenceUpdater("Note Link", new NoteLinkReferenceUpdater());
		}

		/// <summary>
		/// Registers $Client and $Supplier, both with false as the second argument.
		/// </summary>
		private void InitPropertyData()
		{
			addPropertyData("$Client", false);
			addPropertyData("$Supplier", false);
		}

	}
}
