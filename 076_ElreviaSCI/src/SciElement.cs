/*
 * Element kinds and the element contract: SciElementKind numbers each kind of declaration, and
 * SciElement adds naming, tags, properties, reference visiting and moving on top of SciObject.
 * Several kind names share one number, so Kind carries only the number, and Enum.ToString on a
 * shared value may print either name.
 */
using System;

namespace Elrevia.SCI
{
	/// <summary>
	/// The values run from Other (0) to GarletorDiagramItem (61) with no gaps, and each later name
	/// reuses one of those numbers.
	/// </summary>
	public enum SciElementKind : int
		{
			Other = 0,
			Class = 1,
			Struct = 2,
			Interface = 3,
			Enum = 4,
			Delegate = 5,
			Event = 6,
			Template = 7,
			Exception = 8,
			ValueType = 9,
			Union = 10,
			Property_Get = 11,
			Property_Set = 12,
			Property_Let = 13,
			Procedure = 14,
			Property = 15,
			Indexer = 16,
			Event_Add = 17,
			Event_Remove = 18,
			Field = 19,
			Method = 20,
			Namespace = 21,
			Inheritance = 22, 
			Parameter =23,
			GenericParameter =24,
			Constructor = 25,
			Destructor = 26,
			Module = 27,
			LocalVariable =28,
			TypeDef = 29,
			UnitClass = 30,
		/// <summary>
		/// Kinds of another version of the API that 079's source elements name.
		/// </summary>
		ANNOTATION_TYPE = 31, ANNOTATION_FIELD = 32, TEST_SUITE = 33, TEMPLATE_CLASS = 34, TEMPLATE_INTERFACE = 35,
		TEMPLATE_STRUCTURE = 36, TEMPLATE_ENUM = 37, TEMPLATE_INSTANTIATION = 38, OPERATOR_METHOD = 39,
		InlineDelegate = 40, InlineRecord = 41, ACCESSOR_PARAMETER = 42, Macro = 43,
		/// <summary>
		/// Kinds of another version of the API that 070's element finder and delta provider name.
		/// </summary>
		Member = 44, Variable = 45, Member4Class = 46, Datatype = 47, Reference = 48, ClassMember = 49,
		CompoundMember = 50, GenericMember = 51, MethodMember = 52, PropertyMember = 53, Diagram = 54, File = 55,
		FormalParameter = 56, GarletorDccReuseComment = 57, GarletorDccReuseMember = 58, GarletorSignalMember = 59,
		GarletorDccReuseItem = 60, GarletorDiagramItem = 61,

			/// <summary>
			/// The indexer accessors reuse 11 and 12, so a Kind of 11 is both Property_Get and
			/// Indexer_Get, and Kind alone cannot tell them apart.
			/// </summary>
			Indexer_Get = Property_Get,
			Indexer_Set = Property_Set,
		// the names 077's syntax tree gives a local variable
		SciVariableKind = LocalVariable,
		/// <summary>
		/// SCI_VARIABLE, like SciVariableKind, equals LocalVariable (28). A switch that lists two
		/// of these three names does not compile, because the case labels repeat.
		/// </summary>
		SCI_VARIABLE = LocalVariable
	};
	
	
	public interface SciElement : SciObject
	{
		string QualifiedName{get;}
		SciElementKind Kind{get;}
		string Name { get; set; }
		SciTagList TagList { get; }
		SciProperties SciProperties { get; }
		string DeclarationText{get;}
		bool Deleted{get;}
		long TimeStamp{get;}

		void VisitReferences( SciReferenceVisitor visitor );
		void VisitReferences( SciReferenceVisitor visitor, SciElement referencedElement );
		void VisitReferences( SciReferenceVisitor visitor, bool inDelarationsOnly );
		bool CanSetName( string name );
		bool CanMoveTo( SciContainer targetContainer, SciObject anchor, bool before );
		SciElement MoveTo( SciContainer targetContainer, SciObject anchor, bool before );
		bool IsPersistent{get;}
	}
}
