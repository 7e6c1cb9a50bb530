/*
 * Expression kinds and the expression contract: SciExpressionKind gives each operator or construct
 * an int from 0 to 109, and SciExpression exposes the kind, untyped operands, parent, owner, type
 * and visitor entry points. Many names alias earlier numbers, so Kind keeps only the number.
 */
using System;
using System.Collections;

namespace Elrevia.SCI
{
	
	public enum SciExpressionKind : int
	{
		/// <summary>
		/// All three names are 0, which is also the value an unset field of this enum holds.
		/// </summary>
		Other = 0,
		NA = 0,
		Unknown = 0, // 077's text expression names it so
		/// <summary>
		/// The compound assignments occupy 1 to 13, so the test 1 &lt;= k &lt;= 13 catches them
		/// all. AssignIntegerDivide, at 93, falls outside that range.
		/// </summary>
		Assign = 1,
		AssignPlus = 2,
		AssignMinus = 3,
		AssignMultiply = 4,
		AssignDivide = 5,
		AssignRemainder = 6,
		AssignShiftL = 7,
		AssignShiftR = 8,
		AssignShiftUr = 9,
		AssignBitAnd = 10,
		AssignBitOr = 11,
		AssignBitXor = 12,
		AssignPower = 13,
		FunctionCall = 14,
		Constant = 15,
		TypeCast = 16,
		Reference = 17,
		Indirection = 18,
		AddressOf = 19,
		Conditional = 20,
		NewInstance = 21,
		NewArray = 22,
		ArrayAccess = 23,
		LogicalOr = 24,
		LogicalAnd = 25,
		LogicalXor = 26,
		LogicalNot = 27,
		BitwiseOr = 28,
		BitwiseAnd = 29,
		BitwiseXor = 30,
		BitwiseNot = 31,
		RelEqual = 32,
		RelNotEqual = 33,
		RelGt = 34,
		RelLt = 35,
		RelGe = 36,
		RelLe = 37,
		/// <summary>
		/// RelInstanceof and RelIs share 38, and the numbering then resumes at 39 without a gap.
		/// </summary>
		RelInstanceof = 38,
		RelIs = 38,
		ShiftLeft = 39,
		ShiftRight = 40,
		ShiftURight = 41,
		Plus = 42,
		Minus = 43,
		Divide = 44,
		Multiply = 45,
		Remainder = 46,
		SignPlus = 47,
		SignMinus = 48,
		PreIncrement = 49,
		PreDecrement = 50,
		PostIncrement = 51,
		PostDecrement = 52,
		Paranthesis = 53,
		Type = 54,
		Access = 55,
		PointerAccess = 56,
		PointerAccessRef = 57,
		Throw = 58,
		CommaExpression = 59,
		PointerToMember = 60,
		SizeOf = 61,
		DeleteExp = 62,
		NewExp = 63,
		DynamicCast = 64,
		StaticCast = 65,
		ReinterpretCast = 66,
		ConstCast = 67,
		NewTypeID = 68,
		ConvFunctionId = 69,
		TemplateId = 70,
		LtGt = 71,
		TypeId = 72,
		ArrayInitializer = 73,
		DirectInitBaseOrMember = 74,
		DirectInitVariable = 75,
		Checked = 76,
		Unchecked = 77,
		NullCoalescing = 78,
		Default = 79,
		ArrayDims=80,
		Empty = 81,
		Like = 82,
		Power = 83,
		Dictionary = 84,
		RangeExpression = 85,
		/// <summary>
		/// The VB range comparisons take their own values, 86 to 91, and do not reuse RelEqual (32)
		/// through RelLe (37).
		/// </summary>
		VB_RangeEqual = 86,
		VB_RangeNotEqual = 87,
		VB_RangeLess = 88,
		VB_RangeGreater = 89,
		VB_RangeLessOrEqual = 90,
		VB_RangeGreaterOrEqual = 91,
		IntegerDivide = 92,
		AssignIntegerDivide = 93,
		/// <summary>
		/// Long_VB_OR through Long_VB_NOT (94 to 97) are separate from the Logical and Bitwise
		/// kinds.
		/// </summary>
		Long_VB_OR = 94,
		Long_VB_AND = 95,
		Long_VB_XOR = 96,
		Long_VB_NOT = 97,
		IsNot = 98,
		AddHandler = 99,
		RemoveHandler = 100,
		AnonymousMethod = 101,
		SelfReferenceExpression = 102,
		SuperReferenceExpression = 103,
		StructInitializer = 104,
		StructFieldInitializer = 105, 
		SetOrArrayExpression = 106,
		In = 107,
		Length = 108,		
		Implicit_Cast = 109,
		// the names 077's syntax tree gives these kinds
		JAVA_UNRESOLVED_EXPRESSION = Unknown,
		JAVA_TYPE = Type,
		E_NEWARRAY = NewArray,
		E_OBJECT_INIT = NewInstance,
		NEW = NewInstance,
		E_FUNCTION_CALL = FunctionCall,
		FunctionCallExpression = FunctionCall,
		E_REFERENCE = Reference,
		E_ARGUMENT_LIST = CommaExpression,
		ARRAY_INITIALIZER = ArrayInitializer
	};
	
	public interface SciExpression : SciObject
	{
		SciExpressionKind Kind { get; }
		/// <summary>
		/// Operands is an untyped IEnumerable, so each item must be cast before it is used as a
		/// SciExpression.
		/// </summary>
		IEnumerable Operands { get; }
		SciExpression Parent { get; }
		SciObject Owner { get; }
		SciType Type { get; }
		object Accept( SciExpressionVisitor visitor );
		void VisitReferences( SciReferenceVisitor visitor );
		void VisitReferences( SciReferenceVisitor visitor, SciElement referencedElement );
	}
}
