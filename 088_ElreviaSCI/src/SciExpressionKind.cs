/*
 * Expression kinds returned by SciExpression.Kind; the visit methods of SciScope and SciStatement
 * take a kind as a plain int, so an enum value must be cast explicitly.
 */
using System;

namespace Elrevia.SCI
{
	public enum  SciExpressionKind {
	  Other,
	  /// <summary>
	  /// NA is set to 0, so it equals Other, and Assign continues at 1.
	  /// </summary>
	  NA                  = 0,
	  Assign,
	  AssignPlus,
	  AssignMinus,
	  AssignMultiply,
	  AssignDivide,
	  AssignRemainder,
	  AssignShiftL,
	  AsignShiftR,
	  AssignShiftUr,
	  AssignBitAnd,
	  AssignBitOr,
	  AssignBitXor,
	  FunctionCall,
	  Constant,
	  TypeCast,     
	  Reference,
	  Indirection,
	  AddressOf,
	  Conditional,
	  NewInstance,
	  NewArray,
	  ArrayAccess,

	  LogicalOr,
	  LogicalAnd,
	  LogicalXor,
	  LogicalNot,
	  BitwiseOr,
	  BitwiseAnd,
	  BitwiseXor,
	  BitwiseNot,
	  RelEqual,
	  RelNotEqual,
	  RelGt,
	  RelLt,
	  RelGe,
	  RelLe,
	  RelInstanceof,
	  /// <summary>
	  /// RelIs reuses the value of RelInstanceof; ShiftLeft then continues at that value plus one,
	  /// so none of the later names collides with an earlier one.
	  /// </summary>
	  RelIs                  = RelInstanceof,
	  ShiftLeft,
	  ShiftRight,
	  ShiftURight,

	  Plus,
	  Minus,
	  Divide,
	  Multiply,
	  Remainder,
	  SignPlus,
	  SignMinus,
	  PreIncrement,
	  PreDecrement,
	  PostIncrement,
	  PostDecrement,
	  Paranthesis,
	  Type,
	  Access,
	  PointerAccess,
	  PointerAccessRef,
	  Throw,
	  CommaExpression,
	  PointerToMember,
	  SizeOf,
	  DeleteExp,
	  NewExp,
	  DynamicCast,
	  StaticCast,
	  ReinterpretCast,
	  ConstCast,
	  NewTypeID,
	  ConvFunctionId,
	  TemplateId,
	  LtGt,
	  TypeId,
	  ArrayInitializer,
	  DirectInitBaseOrMember,
	  DirectInitVariable,
	  Checked,
	  Unchecked,
	  ArrayDims,
	  Empty,

	}
}
