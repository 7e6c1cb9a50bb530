/*
 * Declares, for each element and link type of the deployment diagram, which children it may hold,
 * which links may leave it and toward which targets, and which links may loop back onto it.
 * MDModelProvider gathers these meta-data objects into one provider. ModelProvider attaches
 * property performers that handle names, reference labels, stereotypes and association ends of
 * those same types. The type keys such as "Node20" or "Deployment20" must match across the
 * meta-data classes and the performer registrations.
 */
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers;
using Elrevia.Together.OpenAPI3.Extensibility;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.ModelBasics.DesignPerformers.PropertyReference;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.UMLDiagrams20.DiagramDeployment.ModelPerformers
{
    /// <summary>
    /// Lets a project directly contain the five deployment element types plus notes. It is the only
    /// class here built on MetaData rather than NodeMetaData or LinkMetaData.
    /// </summary>
    internal class ProjectData:MetaData
    {
        public ProjectData()
        :base("Category_Project", 
            "mf:Project", 
            "mt:Project", 
            "Project",
            "Project")
        {
			addChild("Node20");
			addChild("Device20");
			addChild("ExecutionEnvironment20");
			addChild( "Artifact20" );
			addChild("DeploymentSpecification20");
			addChild("Note");
        }
    }

    /// <summary>
    /// Gives a design package the same child set as the project, so deployment elements can be
    /// nested in packages as well as at the root.
    /// </summary>
    internal class DesignPackageData:NodeMetaData
    {
        public DesignPackageData()
        :base("mf:design:Namespace", 
            "mt:design:Namespace", 
            "Package",
            "rc:design:Namespace20")
        {
			addChild("Node20");
			addChild("Device20");
			addChild("ExecutionEnvironment20");
			addChild( "Artifact20" );
			addChild("DeploymentSpecification20");
			addChild("Note");
        }
    }

    /// <summary>
    /// Node meta-data. A node may nest other nodes, devices, execution environments, deployment
    /// specifications and notes, but not artifacts, which only the project, the package, artifacts
    /// and deployment specifications accept. Each addOutgoing call names a link type followed by
    /// the allowed targets, given either as literal keys or as shared type groups from Types20.
    /// </summary>
    internal class Node20Data:NodeMetaData
    {
        public Node20Data()
        :base("Node20", "Node20")
        {
			addChild("Node20");
			addChild("Device20");
			addChild("ExecutionEnvironment20");
			addChild("DeploymentSpecification20");
			addChild("Note");
			
			addOutgoing("Note Link", "Note");
			addOutgoing("Generalization20", Elrevia.Together.UMLDiagrams20.DiagramCommon.Utils.Types20.EEndtType);
			addOutgoing("Implementation20", "rc:design:Interface20");
			addOutgoing("KernelAssociation20", Elrevia.Together.UMLDiagrams20.DiagramCommon.Utils.Types20.EKernelAssociationType);
			// Communication paths may end on any of the three node kinds or on an instance
			// specification. InstanceSpecification20Data declares the same target list, so the
			// link can be drawn from either side between these types.
			addOutgoing("CommunicationPath20", "Node20", "Device20", "ExecutionEnvironment20", "InstanceSpecification20");
			addOutgoing("ProvidedInterface20", "rc:design:Interface20");
			addOutgoing("RequiredInterface20", "rc:design:Interface20");
			addOutgoing("classifierBehavior", Elrevia.Together.UMLDiagrams20.DiagramCommon.Utils.Types20.EUseCaseCompositionType);

			// Only associations and communication paths may start and end on the same node. None
			// of the other link types declared above is listed as a self link.
			addSelfLink("KernelAssociation20");
			addSelfLink("CommunicationPath20");
        }
    }

    /// <summary>
    /// Declares exactly the same children, outgoing links and self links as Node20Data, so a device
    /// accepts the same nesting and links as a node. Keep the three node kinds in step when editing
    /// any one of them.
    /// </summary>
    internal class Device20Data:NodeMetaData
    {
        public Device20Data()
        :base("Device20", "Device20")
        {
			addChild("Node20");
			addChild("Device20");
			addChild("ExecutionEnvironment20");
			addChild("DeploymentSpecification20");
			addChild("Note");
			
			addOutgoing("Note Link", "Note");
			addOutgoing("Generalization20", Elrevia.Together.UMLDiagrams20.DiagramCommon.Utils.Types20.EEndtType);
			addOutgoing("Implementation20", "rc:design:Interface20");
			addOutgoing("KernelAssociation20", Elrevia.Together.UMLDiagrams20.DiagramCommon.Utils.Types20.EKernelAssociationType);
			addOutgoing("CommunicationPath20", "Node20", "Device20", "ExecutionEnvironment20", "InstanceSpecification20");
			addOutgoing("ProvidedInterface20", "rc:design:Interface20");
			addOutgoing("RequiredInterface20", "rc:design:Interface20");
			addOutgoing("classifierBehavior", Elrevia.Together.UMLDiagrams20.DiagramCommon.Utils.Types20.EUseCaseCompositionType);

			addSelfLink("KernelAssociation20");
			addSelfLink("CommunicationPath20");
        }
    }

    /// <summary>
    /// Uses the same lists again as Node20Data and Device20Data, so an execution environment
    /// accepts identical nesting and links.
    /// </summary>
    internal class ExecutionEnvironment20Data:NodeMetaData
    {
        public ExecutionEnvironment20Data()
        :base("ExecutionEnvironment20", "ExecutionEnvironment20")
        {
			addChild("Node20");
			addChild("Device20");
			addChild("ExecutionEnvironment20");
			addChild("DeploymentSpecification20");
			addChild("Note");
			
			addOutgoing("Note Link", "Note");
			addOutgoing("Generalization20", Elrevia.Together.UMLDiagrams20.DiagramCommon.Utils.Types20.EEndtType);
			addOutgoing("Implementation20", "rc:design:Interface20");
			addOutgoing("KernelAssociation20", Elrevia.Together.UMLDiagrams20.DiagramCommon.Utils.Types20.EKernelAssociationType);
			addOutgoing("CommunicationPath20", "Node20", "Device20", "ExecutionEnvironment20", "InstanceSpecification20");
			addOutgoing("ProvidedInterface20", "rc:design:Interface20");
			addOutgoing("RequiredInterface20", "rc:design:Interface20");
			addOutgoing("classifierBehavior", Elrevia.Together.UMLDiagrams20.DiagramCommon.Utils.Types20.EUseCaseCompositionType);

			addSelfLink("KernelAssociation20");
			addSelfLink("CommunicationPath20");
        }
    }

    /// <summary>
    /// Deployment specification meta-data. Unlike the node kinds, it may hold artifacts, operations
    /// and attributes. It adds dependency, deployment and manifestation links and drops
    /// communication paths and provided or required interfaces.
    /// </summary>
    internal class DeploymentSpecification20Data:NodeMetaData
    {
        public DeploymentSpecification20Data()
        :base("DeploymentSpecification20", "DeploymentSpecification20")
        {
			addChild("DeploymentSpecification20");
			addChild("Artifact20");
			addChild("rc:design:Operation20");
			addChild("rc:design:Attribute20");
			addChild("Note");
			
			addOutgoing("Note Link", "Note");
			addOutgoing("Generalization20", Elrevia.Together.UMLDiagrams20.DiagramCommon.Utils.Types20.EEndtType);
			addOutgoing("Implementation20", "rc:design:Interface20");
			addOutgoing("KernelAssociation20", Elrevia.Together.UMLDiagrams20.DiagramCommon.Utils.Types20.EKernelAssociationType);
		    addOutgoing("Dependency20", "DeploymentSpecification20", "Artifact20");
			// A deployment link goes from this item to one of the node kinds or an instance
			// specification, the same four targets allowed for communication paths.
			addOutgoing("Deployment20", "Node20", "Device20", "ExecutionEnvironment20", "InstanceSpecification20");
			addOutgoing("Manifestation20", Elrevia.Together.UMLDiagrams20.DiagramCommon.Utils.Types20.EManifestationType);

			// Only the association may loop back here; no communication-path self link is declared
			// for this type.
			addSelfLink("KernelAssociation20");
        }
    }

    /// <summary>
    /// Has exactly the same lists as DeploymentSpecification20Data, so artifacts and deployment
    /// specifications can nest in each other and link to each other through Dependency20.
    /// </summary>
    internal class Artifact20Data:NodeMetaData
    {
        public Artifact20Data()
        :base("Artifact20", "Artifact20")
        {
			addChild("DeploymentSpecification20");
			addChild("Artifact20");
			addChild("rc:design:Operation20");
			addChild("rc:design:Attribute20");
			addChild("Note");
			
			addOutgoing("Note Link", "Note");
			addOutgoing("Generalization20", Elrevia.Together.UMLDiagrams20.DiagramCommon.Utils.Types20.EEndtType);
			addOutgoing("Implementation20", "rc:design:Interface20");
			addOutgoing("KernelAssociation20", Elrevia.Together.UMLDiagrams20.DiagramCommon.Utils.Types20.EKernelAssociationType);
		    addOutgoing("Dependency20", "DeploymentSpecification20", "Artifact20");
			addOutgoing("Deployment20", "Node20", "Device20", "ExecutionEnvironment20", "InstanceSpecification20");
			addOutgoing("Manifestation20", Elrevia.Together.UMLDiagrams20.DiagramCommon.Utils.Types20.EManifestationType);

			addSelfLink("KernelAssociation20");
        }
    }

    /// <summary>
    /// Declares no children and only two outgoing links, which lets an instance specification
    /// deploy to the node kinds or connect to them with a communication path.
    /// </summary>
    internal class InstanceSpecification20Data : NodeMetaData
    {
        public InstanceSpecification20Data()
        : base("InstanceSpecification20", "InstanceSpecification20")
        {
			addOutgoing("Deployment20", "Node20", "Device20", "ExecutionEnvironment20", "InstanceSpecification20");
			addOutgoing("CommunicationPath20", "Node20", "Device20", "ExecutionEnvironment20", "InstanceSpecification20");
        }
    }

    /// <summary>
    /// Adds nothing beyond the type key. The properties of deployment links come from the
    /// performers registered in ModelProvider.
    /// </summary>
    internal class DeploymentLink20Data:LinkMetaData
    {
        public DeploymentLink20Data()
        :base("Deployment20", "Deployment20")
        {
        }
    }

    /// <summary>
    /// A communication path is itself a source of generalization, implementation and association
    /// links, and may carry an association back onto itself.
    /// </summary>
    internal class CommunicationPathLink20Data:LinkMetaData
    {
        public CommunicationPathLink20Data()
        :base("CommunicationPath20", "CommunicationPath20")
        {
			addOutgoing("Generalization20", Elrevia.Together.UMLDiagrams20.DiagramCommon.Utils.Types20.EEndtType);
			addOutgoing("Implementation20", "rc:design:Interface20");
			addOutgoing("KernelAssociation20", Elrevia.Together.UMLDiagrams20.DiagramCommon.Utils.Types20.EKernelAssociationType);
			
			addSelfLink("KernelAssociation20");
        }
    }

    /// <summary>
    /// Like DeploymentLink20Data, this declares no extra meta-data. ModelProvider adds the label,
    /// stereotype and role properties.
    /// </summary>
    internal class ManifestationLink20Data:LinkMetaData
    {
        public ManifestationLink20Data()
        :base("Manifestation20", "Manifestation20")
        {
        }
    }

    /// <summary>
    /// Registers only the deployment diagram type key, with no child or link rules.
    /// </summary>
    internal class DiagramDeployment20Data:DiagramMetaData
    {
        public DiagramDeployment20Data()
        :base("DeploymentDiagram20", "DeploymentDiagram20")
        {
        }
    }

    /** 
     * This class defines model components that will be loaded in Core.
     */ 
    internal class MDModelProvider : ModelExtensionProvider
    {
        /// <summary>
        /// Registers one instance of each meta-data class under the group passed in from the
        /// module. A new element type becomes part of this provider only once its meta-data class
        /// is added here.
        /// </summary>
        public MDModelProvider( string group ) : base( group )
        {
			addMetaData( new Node20Data() );
			addMetaData( new Device20Data() );
			addMetaData( new ExecutionEnvironment20Data() );
			addMetaData( new Artifact20Data() );
			addMetaData( new DeploymentSpecification20Data() );
			addMetaData( new DeploymentLink20Data() );
			addMetaData( new CommunicationPathLink20Data() );
            addMetaData( new InstanceSpecification20Data() );
			addMetaData( new ManifestationLink20Data() );
			addMetaData( new DiagramDeployment20Data() );
			addMetaData( new ProjectData() );
			addMetaData( new DesignPackageData() );
        }
    }

    /*
     * Provider for model loading elements.
     */
    internal class ModelProvider: ModelExtensionProvider
    {
        /// <summary>
        /// Supplies property performers for the deployment element and link types. All registration
        /// happens in init, which runs during construction.
        /// </summary>
        public ModelProvider( string group ) : base( group )
        {
            //Define new model performers
            init();
        }
	
		private void init()
		{
			// One name performer instance is shared by eight types: the five element kinds and the
			// three link kinds. Instance specifications get no name performer here.
			NotEmptyElementNamePropertyPerformer nameP = new NotEmptyElementNamePropertyPerformer();
			addPerformer("CProperty", "$name", "Node20", nameP);
			addPerformer("CProperty", "$name", "Device20", nameP);
			addPerformer("CProperty", "$name", "ExecutionEnvironment20", nameP);
			addPerformer("CProperty", "$name", "Artifact20", nameP);
			addPerformer("CProperty", "$name", "DeploymentSpecification20", nameP);
			addPerformer("CProperty", "$name", "Deployment20", nameP);
			addPerformer("CProperty", "$name", "Manifestation20", nameP);
			addPerformer("CProperty", "$name", "CommunicationPath20", nameP);

			// Deployment links delegate label, client role and supplier role to the underlying
			// entity and use their own performer for the stereotype. They also add a constant
			// angle-bracket string taken from the DeploymentLinkViewmap resource.
			addPerformer("ReferenceProperty", "@label", "Deployment20", DelegatingToEntityPropertyPerformer.Instance);
			addPerformer("ReferenceProperty",
				"@stereotype", 
				"Deployment20", 
				new EntityStereotypePropertyPerformer());
			addPerformer("ReferenceProperty", "@clientRole", "Deployment20", DelegatingToEntityPropertyPerformer.Instance);
			addPerformer("ReferenceProperty", "@supplierRole", "Deployment20", DelegatingToEntityPropertyPerformer.Instance);
			addPerformer("ReferenceProperty", "deploy", "Deployment20", new AngleBracketConstantStringPropertyPerformer("DeploymentLinkViewmap", ResourcesAccess.ResManager.CallerResourceProvider()));
			// The ChildReferences list names exactly the five reference properties registered
			// above for Deployment20. A new reference property added without listing it here is
			// missing from this list.
			addPerformer(
					"ChildReferences",
					"Deployment20", 
					new ChildPropertyReferencesPerformer( new string[]{ "@label", "@stereotype", "@clientRole", "@supplierRole", "deploy" } ));

			// Communication path ends are configured as matching client and supplier sets:
			// visibility, the unique, ordered, derived and derived-union flags, and navigability.
			// Each boolean performer is given the same key it is registered under.
			addPerformer( 
				"CProperty", 
				"@directed", 
				"CommunicationPath20", 
				new BooleanPropertyPerformer("@directed") ); 
			addPerformer( 
				"CProperty", 
				"@clientVisibility", 
				"CommunicationPath20", 
				new BaseVisibilityPropertyPerformer("@clientVisibility")   );
			addPerformer( 
				"CProperty", 
				"@clientIsUnique", 
				"CommunicationPath20", 
				new BooleanPropertyPerformer("@clientIsUnique")    );
			addPerformer( 
				"CProperty", 
				"@clientIsOrdered", 
				"CommunicationPath20", 
				new BooleanPropertyPerformer("@clientIsOrdered")   );
			addPerformer( 
				"CProperty", 
				"@clientIsDerived", 
				"CommunicationPath20", 
				new BooleanPropertyPerformer( "@clientIsDerived" )  );
			addPerformer( 
				"CProperty", 
				"@clientIsDerivedUnion", 
				"CommunicationPath20", 
				new BooleanPropertyPerformer("@clientIsDerivedUnion") );
			// Navigability uses separate client and supplier performer classes, whereas the other
			// end properties use a key argument.
			addPerformer( 
				"CProperty", 
				"@clientNavigability", 
				"CommunicationPath20", 
				new ClientNavigablePropertyPerformer()             );
			addPerformer( 
				"CProperty", 
				"@supplierVisibility", 
				"CommunicationPath20", 
				new BaseVisibilityPropertyPerformer("@supplierVisibility")   );
			addPerformer( 
				"CProperty", 
				"@supplierIsUnique", 
				"CommunicationPath20", 
				new BooleanPropertyPerformer("@supplierIsUnique")    );
			addPerformer( 
				"CProperty", 
				"@supplierIsOrdered", 
				"CommunicationPath20", 
				new BooleanPropertyPerformer("@supplierIsOrdered")   );
			addPerformer( 
				"CProperty", 
				"@supplierIsDerived", 
				"CommunicationPath20", 
				new BooleanPropertyPerformer( "@supplierIsDerived" )  );
			addPerformer( 
				"CProperty", 
				"@supplierIsDerivedUnion", 
				"CommunicationPath20", 
				new BooleanPropertyPerformer("@supplierIsDerivedUnion") );
			addPerformer( 
				"CProperty", 
				"@supplierNavigability", 
				"CommunicationPath20", 
				new SupplierNavigablePropertyPerformer()             );
			//directed
			addPerformer("CProperty", "@directed", "CommunicationPath20",
				new BooleanPropertyPerformer("@directed") );
			// The link-type property is registered once for the path as a whole, not once per end.
			addPerformer( 
				"CProperty", 
				"@link", 
				"CommunicationPath20", 
				new LinkTypePropertyPerformer()             );
			addPerformer(
				"ReferenceProperty", "@label",
				"CommunicationPath20", 
				DelegatingToEntityPropertyPerformer.Instance );
			addPerformer(
				"ReferenceProperty", "@associationAsClass",
				"CommunicationPath20", 
				DelegatingToEntityPropertyPerformer.Instance );
			addPerformer(
				"ReferenceProperty", "@stereotype", "CommunicationPath20",
				new EntityStereotypePropertyPerformer());
			// The boolean constructor argument selects the end. True goes with the client-side
			// keys and false with the supplier-side keys, for each of the three in-place performer
			// classes.
			addPerformer(
				"ReferenceProperty", "clientCardinality", "CommunicationPath20",
				new AssociationLinkInplace1PropertyPerformer( true )); 
			addPerformer(
				"ReferenceProperty", "supplierCardinality", "CommunicationPath20",
				new AssociationLinkInplace1PropertyPerformer( false ));
			addPerformer(
				"ReferenceProperty", "$associationEndClientPropertiesInplace", "CommunicationPath20",
				new AssociationLinkInplace2PropertyPerformer( true )); 
			addPerformer(
				"ReferenceProperty", "$associationEndSupplierPropertiesInplace", "CommunicationPath20",
				new AssociationLinkInplace2PropertyPerformer( false ));
			addPerformer(
				"ReferenceProperty", "$associationRoleClientInplace", "CommunicationPath20",
				new AssociationLinkInplace3PropertyPerformer( true )); 
			addPerformer(
				"ReferenceProperty", "$associationRoleSupplierInplace", "CommunicationPath20",
				new AssociationLinkInplace3PropertyPerformer( false ));
			// Lists all nine reference properties registered above for CommunicationPath20, though
			// in a different order from their registration.
			addPerformer("ChildReferences", "CommunicationPath20", 
				new ChildPropertyReferencesPerformer( new string[]{
				"@label",
				"@associationAsClass",
				"@stereotype",
				"$associationEndClientPropertiesInplace",
				"$associationEndSupplierPropertiesInplace",
				"$associationRoleClientInplace",
				"$associationRoleSupplierInplace",
				"clientCardinality",
				"supplierCardinality"
				} ));

			// Manifestation links follow the Deployment20 pattern: a delegated label and roles,
			// their own stereotype performer, and a constant string from the
			// ManifestationLinkViewmap resource under the key manifestation.
			addPerformer(
					"ReferenceProperty",
					"@label",
					"Manifestation20",
					DelegatingToEntityPropertyPerformer.Instance);
			addPerformer(
					"ReferenceProperty",
					"@stereotype",
					"Manifestation20",
					new EntityStereotypePropertyPerformer());
			addPerformer(
					"ReferenceProperty",
					"@clientRole",
					"Manifestation20",
					DelegatingToEntityPropertyPerformer.Instance);
			addPerformer(
					"ReferenceProperty",
					"@supplierRole",
					"Manifestation20",
					DelegatingToEntityPropertyPerformer.Instance);
			addPerformer(
					"ReferenceProperty",
					"manifestation",
					"Manifestation20",
					new AngleBracketConstantStringPropertyPerformer("ManifestationLinkViewmap", ResourcesAccess.ResManager.CallerResourceProvider()));
			// As for Deployment20, these five names must match the reference properties registered
			// just above.
			addPerformer(
					"ChildReferences",
					"Manifestation20",
					new ChildPropertyReferencesPerformer(new string[] {
						"@label", "@stereotype", "@clientRole", "@supplierRole", "manifestation"}));
		}
	}
}
