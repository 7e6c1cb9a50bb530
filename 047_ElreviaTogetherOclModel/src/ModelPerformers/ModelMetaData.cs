/*
 * Declares the model metadata for the module's two element kinds, both registered by
 * MDModelProvider. The first is a Constraint node, which may have outgoing SemanticLinks to the
 * listed element kinds. The second is the SemanticLink link itself.
 */
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.ModuleManager;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.Ocl.Model.ModelPerformers
{
    internal class ConstraintData : NodeMetaData
	{
        public ConstraintData()
            : base("Constraint")
        {
            string TARGET_CONSTRAINT = "SemanticLink";
            // Metaclass names accepted as targets of a constraint's outgoing SemanticLinks.
            // Design-level, language-level and association kinds are mixed here, and Enumeration
            // and DataType appear without a prefix.
            string[] members = { "rc:design:Class", "rc:design:Interface", "rc:design:Operation", "rc:design:Attribute", "rc:design:Namespace",
								"rc:design:Class20", "rc:design:Interface20", "Enumeration", "DataType",
                "rc:design:Operation20", "rc:design:Attribute20",  "rc:design:Namespace20",
							    "rc:Class", "rc:Interface", "rc:Struct", "rc:AssociationClass", "rc:Delegate", 
							    "rc:Enum", "rc:Module", "rc:Attribute", "rc:Constructor", "rc:Destructor", 
							    "rc:EnumValue", "rc:Event", "rc:Indexer", "rc:Operation", "rc:Property",
                                "rc:design:AssociationLink", "KernelAssociation20", "rc:design:association_end",
                                "rc:association_end"};
            addOutgoing(TARGET_CONSTRAINT, members);
        }
    }

    internal class SemanticLinkData : LinkMetaData
	{
        public SemanticLinkData()
            : base("SemanticLink", true)
        {
        }
    }
}
