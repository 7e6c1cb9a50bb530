/*
 * Holds string constants only: edition codes, edition names, feature keys of the form license.*,
 * and product property keys. Feature has no instance state, so the constants are read through the
 * type name. Because they are const, each value is copied into any compiled code that uses it, so
 * changing one means rebuilding that code. Stored or compared strings must match the value, not
 * the constant name.
 */
namespace Elrevia.Together.InternalAPI.License
{
	/// <summary>
	/// Summary description for Feature.
	/// </summary>
	public struct Feature {
		// Sku strings
		public const string DESIGNER_SKU                        =   "33";
        /// <summary>
        /// The SKU values are digit strings, not numbers, so they compare as text.
        /// </summary>
        public const string DEVELOPER_SKU						=	"32";
        public const string FOUNDATION_SKU						=	"31";
        public const string PROFESSIONAL_SKU					=	"30";
		
		// system Feature used to detect that a C# model is loaded or not.
		public const string LANGUAGE_CSHARP						=	"license.csharp";

		// open diagram
		public const string OPEN_NONCLASS_DIAGRAM				=	"license.diagram.noclass";

		// diagrams
		public	const string DIAGRAM_CLASS						=	"license.diagram.class";
		public	const string DIAGRAM_USECASE					=	"license.diagram.usecase";
		public	const string DIAGRAM_INTERACTION				=	"license.diagram.intercation";
		public	const string DIAGRAM_STATECHART				=	"license.diagram.statechart";
		public	const string DIAGRAM_ACTIVITY					=	"license.diagram.activity";
		public	const string DIAGRAM_DEPLOYMENT				    =	"license.diagram.deployment";
		public	const string DIAGRAM_COMPONENT				    =	"license.diagram.component";

		// print diagram
		public	const string PRINT_DIAGRAM						=	"license.print.diagram";
		
		// export diagram image 
		public const string EXPORT_AS_IMAGE_DIAGRAM				=	"license.export.asimagediagram";

		// hyperlinks
		public	const string HYPERLINK							=	"license.hyperlink";

		// xmi export and import
		public	const string XMI_EXPORT							=	"license.export.xmi";
		public	const string XMI_IMPORT							=	"license.import.xmi";

		// gnerate document
		public	const string GEN_DOC							=	"license.gendoc";
	
		// patterns
		public	const string PATTERN_APPLY						=	"license.pattern.apply";
		public	const string PATTERN_LIST						=	"license.pattern.list";
		public	const string PATTERN_SAVE						=	"license.pattern.save";
		public	const string PATTERN_MODIFY						=	"license.pattern.modify";
	
		// Qa Audits
		public	const string QA_AUDIT							=	"license.qa.audit";

		// refactorings
		public	const string REFACTORINGS						=	"license.refactorings";

		// sequence diagram roundtrip and live source
		public	const string SEQUENCE_D_ROUNDTRIP				=	"license.SequenceDRoundtrip";
		public	const string LIVE_SOURCE						=	"license.liveSource";
		public  const string DESIGN_PROJECT						= "license.designProject";

		/// <summary>
		/// Edition names, listed in the same order as the SKU codes above; nothing in this struct
		/// ties the two groups together.
		/// </summary>
		public	const string DESIGNER							=	"designer";
		public	const string DEVELOPER							=	"developer";
		public	const string FOUNDATION							=	"foundation";
		public	const string PROFESSIONAL						=	"professional";

		// properties
		public	const string PRODUCT_TITLE						=	"license.title";	
		/// <summary>
		/// Product property keys; like the feature keys they begin with license., and every value
		/// in this struct is distinct from the others.
		/// </summary>
		public	const string PRODUCT_SKU						=	"license.sku";	
		public	const string PRODUCT_DESCRIPTION				=	"license.description";	

		// uml 2.0 diagrams
		public	const string DIAGRAM_STATECHART_20				=	"license.diagram.statechart20";
		public	const string DIAGRAM_ACTIVITY_20				=	"license.diagram.activity20";
		public	const string DIAGRAM_COMPONENT_20				=	"license.diagram.component20";
		public	const string DIAGRAM_DEPLOYMENT_20				=	"license.diagram.deployment20";
		public	const string DIAGRAM_COMPOSITE_STRUCTURE_20		=	"license.diagram.composite_structure20";
		public	const string DIAGRAM_USECASE_20					=	"license.diagram.usecase20";
		/// <summary>
		/// The 20 suffix keeps this value distinct from DIAGRAM_CLASS, license.diagram.class. The
		/// other UML 2.0 keys differ from their earlier counterparts in the same way.
		/// </summary>
		public	const string DIAGRAM_CLASS_20					=	"license.diagram.class20";
		public	const string DIAGRAM_SEQUENCE_20				=	"license.diagram.sequence20";
		public	const string DIAGRAM_COMMUNICATION_20			=	"license.diagram.communication20";

		// caliber_rm
		public	const string CALIBER_RM							=	"license.caliber_rm";
		/// <summary>
		/// Extends the CALIBER_RM value by one more dot segment, so a prefix test on
		/// license.caliber_rm matches both.
		/// </summary>
		public  const string CALIBER_GENERATE_USECASE			=   "license.caliber_rm.usecase";


	}
}
