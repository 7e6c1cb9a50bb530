/*
 * Folds a parsed expression tree into a compile-time value by walking it recursively and computing
 * each operator on boxed CLR values: Int32, Int16, Int64, Double, Char, Byte, UInt32, Single and
 * Boolean. The constructor runs the fold once and stores three things: the result in value, the
 * wrapped node, and a valid flag that any failing step clears. Callers should read value together
 * with valid. Each operator folds its operands first and then branches on the runtime type of each
 * boxed result, so C# numeric promotion picks the result type. An operator, node kind or type pair
 * with no branch ends at a shared exit that clears valid and yields null. During the walk, the
 * first literal, call, cast or untyped set that supplies a type fixes this node's inherited type,
 * and a field initialiser writes its folded value into the field's symbol.
 */
namespace Elrevia.Delphi {
  using System;
using Elrevia.Delphi;
using static Elrevia.Delphi.Compiler;


  /// <summary>
  /// Marks the node for runtime serialization along with the rest of the tree. The fields below are
  /// included, and since value is typed object, the runtime type of whatever the fold stored there
  /// is what the serializer meets.
  /// </summary>
  [System.Serializable]
  public class ConstExprNode:Node {
    /// <summary>
    /// The folded result. Arithmetic, comparison and logical trees give a boxed number, Char or
    /// Boolean. A constant symbol, literal or standard procedure gives whatever it supplied. An
    /// untyped set or array constructor gives its elements node, and a field initialiser gives the
    /// Colon node itself. It is null after a failed fold, but a literal whose own stored value is
    /// null also gives null with valid still true, so test valid rather than null.
    /// </summary>
    public object value;
    /// <summary>
    /// Set true by the constructor and afterwards only ever cleared, never reset. It is one flag
    /// for the whole tree, so a single failing leaf leaves it false for every step folded after it.
    /// For example, an unknown name inside (1 + x) * 2 clears it. The And, Or and Colon cases read
    /// it to decide whether to go on folding or storing.
    /// </summary>
    public bool valid;
    /// <summary>
    /// The unfolded expression. It is kept after folding so that VisitChildren can hand it to
    /// visitors; FoldExpression itself never reads this field and works only on its argument.
    /// </summary>
    public Node node;
    /// <summary>
    /// Building the node is the fold: value, valid and possibly type are settled before the
    /// constructor returns. Passing a null node is allowed and folds to null with valid false.
    /// </summary>
    public ConstExprNode(Node node):base(Node.Kind.ConstExpr) {
      // Must come before the fold, because FoldExpression only ever clears the flag. Setting it
      // after the fold would overwrite every failure with true.
      valid = true;
      // The fold may assign type as a side effect, and it may write into a field symbol when the
      // tree contains a Colon initialiser, so those effects happen here, at construction time.
      value = FoldExpression(node);
      // Stored after folding, which is harmless since the fold works on its argument and never on
      // this field.
      this.node = node;
    }
    /// <summary>
    /// Recursively evaluates n and returns its value as a boxed object, or returns null after
    /// clearing valid. Each case either returns from inside the switch or breaks out to the shared
    /// exit at the end. So a node kind with no case, an operand that folded to null, and a type
    /// pair with no matching branch all end the same way. Children are folded before their parent
    /// inspects their types, so evaluation runs bottom up with recursion depth equal to the height
    /// of the tree.
    /// </summary>
    private object FoldExpression(Node n) {
      // A null node skips the switch and reaches the shared exit. An example is a missing operand
      // of a binary operator. It therefore counts as a failure, not as a null constant.
      if (n != null) {
        // Dispatch is on the kind field alone. The Literal, BinaryOp and SetOrArrayNode casts in
        // the cases assume that kind matches the node's class. If it does not, the cast throws
        // InvalidCastException out of the fold instead of clearing valid.
        switch (n.kind) {
          case Node.Kind.Literal: {
            // Only the first node that carries a type sets it; later ones leave it alone. In 1 +
            // 2.5 the left literal is folded first, so type comes from the literal 1 even though
            // the value is the Double 3.5.
            if (type == null) {
              type = n.type;
            }
            // Returns the literal's stored object unchanged. Its CLR type, not its declared type,
            // decides which arithmetic branch a parent takes later.
            return ((Literal)n).value;
          }
          case Node.Kind.Unresolved: {
            // A bare name folds only when its symbol is a declared constant, whose stored Value is
            // returned as is. Unlike a literal, a constant name never sets type. No symbol, or a
            // symbol of any other kind, breaks to the shared exit.
            Symbol sym = n.symbol;
            if (sym != null && sym.Kind == SymKind.SY_CONST) {
              return sym.Value;
            }
          }
          break;
          case Node.Kind.Dot: {
            // A qualified name X.Y folds by folding only its right side, once the left side's
            // symbol names a namespace or a type. The left contributes nothing but that check.
            BinaryOp dot = (BinaryOp)n;
            // A left side without a symbol, or with a symbol such as a variable or field, falls to
            // the break below and clears valid.
            if (dot.left != null && dot.left.symbol != null) {
              if (dot.left.symbol.Kind == SymKind.SY_NAMESPACE || dot.left.symbol.Kind == SymKind.SY_TYPE) {
                return FoldExpression(dot.right);
              }
            }
          }
          break;
          case Node.Kind.Call: {
            // Only calls to standard procedures fold, and the work is delegated to the procedure's
            // type object. GetResultType supplies the type from the argument node, and Evaluate
            // computes the value. The cast of SymType to StdProcedureType assumes every
            // SY_STANDARDPROC symbol carries one.
            BinaryOp call = (BinaryOp)n;
            if (call.left != null && call.left.symbol != null && call.left.symbol.Kind == SymKind.SY_STANDARDPROC) {
              StdProcedureType stdProc = (StdProcedureType)call.left.symbol.SymType;
              // type is taken from the result type before Evaluate runs. It therefore stays set
              // even when Evaluate then returns InvalidResult and this case breaks to the shared
              // exit. A null or VoidType result leaves type unset for a later node to fill.
              if (type == null) {
                SymType resultType = stdProc.GetResultType(call.right);
                if (resultType != null && resultType != SymType.VoidType) {
                  type = resultType;
                }
              }
              // Evaluate receives the unfolded argument node, not values folded here, so any
              // folding of the arguments is up to the procedure. A return equal to InvalidResult
              // falls through to the break and clears valid.
              Object res = stdProc.Evaluate(call.right);
              if (res != StdProcedureType.InvalidResult) {
                return res;
              }
            }
          }
          break;
          case Node.Kind.Cast: {
            // A typecast keeps the operand's folded value exactly as it is and only records the
            // target type. An operand that folds to the Int32 300 comes back as 300 even when the
            // target is a byte-sized type. A parent operator therefore computes with the operand's
            // CLR type, not with the target's range.
            BinaryOp cast = (BinaryOp)n;
            // Both children must be present. Only the right child is folded; the left child is
            // never evaluated.
            if (cast.left != null && cast.right != null) {
              if (type == null) {
                type = cast.type;
              }
              return FoldExpression(cast.right);
            }
          }
          break;
          case Node.Kind.SetOrArray: {
            // A set or array constructor folds to a value only when three things hold: type is
            // still unset, the node has no type of its own, and it has elements. In that case it
            // builds a temporary set type and returns the elements node. In every other situation
            // control reaches the break after this block.
            SetOrArrayNode arr = (SetOrArrayNode)n;
            if (type == null) {
              if (n.type != null) {
                type = n.type;
              }
              else if (arr.elements != null) {
                // A new temporary symbol is made on each such fold, with a fixed name, SY_TYPE
                // kind and a null third argument. Two set constants therefore get distinct SetType
                // objects even when their element types match.
                Symbol symType = new Symbol("$TemporarySetType$",SymKind.SY_TYPE,(Symbol)null);
                type = new SetType(symType, arr.elements.type);
                // The return value is the elements node, so value holds a Node here rather than a
                // CLR number. An arithmetic or comparison parent that receives it finds no type
                // branch and breaks to the shared exit.
                return arr.elements;
              }
            }
          }
          break;
          case Node.Kind.Add: {
            // Addition folds the left operand first and then the right, so any type set while
            // folding the left wins. Nested tests then choose one of 64 typed additions, from
            // eight supported CLR types on each side. C# promotion decides the result type: Byte,
            // Char and Int16 become Int32, Int32 with UInt32 becomes Int64, and any Single or
            // Double makes the sum floating point. Strings, Booleans and other objects find no
            // branch.
            BinaryOp add = (BinaryOp)n;
            Object left = FoldExpression(add.left);
            Object right = FoldExpression(add.right);
            // If either side folded to null, this test fails and control reaches the break, which
            // clears valid whether or not the child had already cleared it.
            if (left != null && right != null) {
              // An Int32 left stays 32-bit against Int32, Int16, Char and Byte. In the default
              // unchecked context, 2147483647 + 1 wraps to -2147483648, and no exception handler
              // surrounds these additions.
              if (left is global::System.Int32) {
                if (right is global::System.Int32) {
                  return (global::System.Int32)left + (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (global::System.Int32)left + (System.Int16)right;
                }
                else if (right is System.Int64) {
                  // Int32 plus Int64 is computed in 64 bits, so 2147483647 + 1 with an Int64 right
                  // gives 2147483648 without wrapping.
                  return (global::System.Int32)left + (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (global::System.Int32)left + (System.Double)right;
                }
                else if (right is System.Char) {
                  // A Char operand adds its UTF-16 code as an Int32, so 1 + 'A' gives the Int32
                  // 66, not a Char.
                  return (global::System.Int32)left + (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (global::System.Int32)left + (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  // C# promotes Int32 plus UInt32 to Int64, so -1 + 4294967295u gives the Int64
                  // 4294967294 rather than a wrapped 32-bit value.
                  return (global::System.Int32)left + (System.UInt32)right;
                }
                else if (right is System.Single) {
                  // Int32 plus Single is computed in Single, which holds about seven significant
                  // digits. So 16777217 + 0f gives 16777216.
                  return (global::System.Int32)left + (System.Single)right;
                }
              }
              else if (left is System.Int16) {
                // Both Int16 values are promoted to Int32 before adding. So 32767 + 1 with two
                // Int16 operands gives the Int32 32768 and cannot wrap at 16 bits.
                if (right is global::System.Int32) {
                  return (System.Int16)left + (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Int16)left + (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Int16)left + (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Int16)left + (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Int16)left + (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Int16)left + (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Int16)left + (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Int16)left + (System.Single)right;
                }
              }
              else if (left is System.Int64) {
                // An Int64 left keeps 64-bit results against every integer type, including UInt32,
                // which C# converts to Int64 here. With Double or Single on the right, the result
                // becomes that floating type.
                if (right is global::System.Int32) {
                  return (System.Int64)left + (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Int64)left + (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Int64)left + (System.Int64)right;
                }
                else if (right is System.Double) {
                  // Int64 plus Double converts the Int64 to Double first. So 9007199254740993 +
                  // 0.0 gives 9007199254740992, because Double cannot hold the odd value exactly.
                  return (System.Int64)left + (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Int64)left + (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Int64)left + (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Int64)left + (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Int64)left + (System.Single)right;
                }
              }
              else if (left is System.Double) {
                // A Double left always yields a Double. A Single right is widened first, so 0.5 +
                // 0.1f gives about 0.6000000015 rather than 0.6.
                if (right is global::System.Int32) {
                  return (System.Double)left + (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Double)left + (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Double)left + (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Double)left + (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Double)left + (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Double)left + (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Double)left + (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Double)left + (System.Single)right;
                }
              }
              else if (left is System.Char) {
                // A Char left never comes back as a Char. Char plus Char is the Int32 sum of the
                // two codes, so 'a' + 'b' gives 195.
                if (right is global::System.Int32) {
                  return (System.Char)left + (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Char)left + (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Char)left + (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Char)left + (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Char)left + (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Char)left + (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Char)left + (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Char)left + (System.Single)right;
                }
              }
              else if (left is System.Byte) {
                // Byte operands are promoted to Int32, so two Bytes 200 and 100 add to the Int32
                // 300 rather than wrapping past 255.
                if (right is global::System.Int32) {
                  return (System.Byte)left + (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Byte)left + (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Byte)left + (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Byte)left + (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Byte)left + (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Byte)left + (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Byte)left + (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Byte)left + (System.Single)right;
                }
              }
              else if (left is System.UInt32) {
                // A UInt32 left stays unsigned only against UInt32, Char and Byte. Against Int32
                // or Int16 it is promoted to Int64, so 5u + (-10) gives the Int64 -5.
                if (right is global::System.Int32) {
                  return (System.UInt32)left + (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.UInt32)left + (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.UInt32)left + (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.UInt32)left + (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.UInt32)left + (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.UInt32)left + (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  // UInt32 plus UInt32 wraps in the default unchecked context, so 4294967295u + 1u
                  // gives 0.
                  return (System.UInt32)left + (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.UInt32)left + (System.Single)right;
                }
              }
              else if (left is System.Single) {
                // A Single left stays Single except against a Double, where it is widened and the
                // sum is a Double. Single plus Int64 converts the Int64 to Single and may drop its
                // low digits.
                if (right is global::System.Int32) {
                  return (System.Single)left + (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Single)left + (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Single)left + (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Single)left + (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Single)left + (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Single)left + (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Single)left + (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Single)left + (System.Single)right;
                }
              }
            }
          }
          break;
          case Node.Kind.Subtract: {
            // Subtraction uses the same eight-by-eight type table and promotion as addition, and
            // operand order only changes the sign. Because of promotion, small unsigned operands
            // can go negative: Byte 3 minus Byte 5 gives the Int32 -2.
            BinaryOp subtract = (BinaryOp)n;
            Object left = FoldExpression(subtract.left);
            Object right = FoldExpression(subtract.right);
            if (left != null && right != null) {
              // Int32 minus Int32 stays 32-bit and wraps in the default unchecked context, so
              // -2147483648 - 1 gives 2147483647.
              if (left is global::System.Int32) {
                if (right is global::System.Int32) {
                  return (global::System.Int32)left - (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (global::System.Int32)left - (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (global::System.Int32)left - (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (global::System.Int32)left - (System.Double)right;
                }
                else if (right is System.Char) {
                  return (global::System.Int32)left - (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (global::System.Int32)left - (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  // Int32 minus UInt32 is computed in Int64, so 0 - 4294967295u gives -4294967295
                  // with no wrap.
                  return (global::System.Int32)left - (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (global::System.Int32)left - (System.Single)right;
                }
              }
              else if (left is System.Int16) {
                // Int16 minus Int16 is an Int32, so -32768 - 1 gives -32769 with no 16-bit wrap.
                if (right is global::System.Int32) {
                  return (System.Int16)left - (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Int16)left - (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Int16)left - (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Int16)left - (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Int16)left - (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Int16)left - (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Int16)left - (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Int16)left - (System.Single)right;
                }
              }
              else if (left is System.Int64) {
                // An Int64 left wraps only at 64 bits. Mixing in a Double or Single right produces
                // a floating result instead.
                if (right is global::System.Int32) {
                  return (System.Int64)left - (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Int64)left - (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Int64)left - (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Int64)left - (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Int64)left - (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Int64)left - (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Int64)left - (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Int64)left - (System.Single)right;
                }
              }
              else if (left is System.Double) {
                // With a Double left the difference is always a Double, even for whole results:
                // 5.0 - 2 folds to the Double 3.0, not the Int32 3.
                if (right is global::System.Int32) {
                  return (System.Double)left - (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Double)left - (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Double)left - (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Double)left - (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Double)left - (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Double)left - (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Double)left - (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Double)left - (System.Single)right;
                }
              }
              else if (left is System.Char) {
                // Char minus Char is the Int32 distance between the codes. So '9' - '0' gives 9,
                // and 'a' - 'b' gives -1 rather than a wrapped Char.
                if (right is global::System.Int32) {
                  return (System.Char)left - (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Char)left - (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Char)left - (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Char)left - (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Char)left - (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Char)left - (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Char)left - (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Char)left - (System.Single)right;
                }
              }
              else if (left is System.Byte) {
                // A Byte left is promoted to Int32 against signed and Char operands, and to UInt32
                // against a UInt32 right.
                if (right is global::System.Int32) {
                  return (System.Byte)left - (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Byte)left - (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Byte)left - (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Byte)left - (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Byte)left - (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Byte)left - (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  // Byte minus UInt32 is computed in UInt32 and wraps in the default unchecked
                  // context, so 1 - 2u gives 4294967295.
                  return (System.Byte)left - (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Byte)left - (System.Single)right;
                }
              }
              else if (left is System.UInt32) {
                // A UInt32 left with an Int32 or Int16 right is computed in Int64, so 3u - 5 gives
                // -2 rather than a large unsigned value.
                if (right is global::System.Int32) {
                  return (System.UInt32)left - (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.UInt32)left - (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.UInt32)left - (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.UInt32)left - (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.UInt32)left - (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.UInt32)left - (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  // UInt32 minus UInt32 stays unsigned and wraps in the default unchecked context,
                  // so 3u - 5u gives 4294967294.
                  return (System.UInt32)left - (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.UInt32)left - (System.Single)right;
                }
              }
              else if (left is System.Single) {
                // Single minus Single stays Single. Only a Double right widens the difference to
                // Double.
                if (right is global::System.Int32) {
                  return (System.Single)left - (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Single)left - (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Single)left - (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Single)left - (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Single)left - (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Single)left - (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Single)left - (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Single)left - (System.Single)right;
                }
              }
            }
          }
          break;
          case Node.Kind.Multiply: {
            // Multiplication follows the same type table and promotion as addition. Products leave
            // their type's range far sooner than sums do, and nothing in this case detects or
            // reports that.
            BinaryOp multiply = (BinaryOp)n;
            Object left = FoldExpression(multiply.left);
            Object right = FoldExpression(multiply.right);
            if (left != null && right != null) {
              // Int32 times Int32 is a 32-bit product, so in the default unchecked context 65536 *
              // 65536 wraps to 0.
              if (left is global::System.Int32) {
                if (right is global::System.Int32) {
                  return (global::System.Int32)left * (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (global::System.Int32)left * (System.Int16)right;
                }
                else if (right is System.Int64) {
                  // Against an Int64 right the product is 64-bit, so 65536 * 65536 with an Int64
                  // right gives 4294967296.
                  return (global::System.Int32)left * (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (global::System.Int32)left * (System.Double)right;
                }
                else if (right is System.Char) {
                  return (global::System.Int32)left * (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (global::System.Int32)left * (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (global::System.Int32)left * (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (global::System.Int32)left * (System.Single)right;
                }
              }
              else if (left is System.Int16) {
                // Int16 operands multiply as Int32, so 300 * 300 with two Int16 values gives
                // 90000.
                if (right is global::System.Int32) {
                  return (System.Int16)left * (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Int16)left * (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Int16)left * (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Int16)left * (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Int16)left * (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Int16)left * (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Int16)left * (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Int16)left * (System.Single)right;
                }
              }
              else if (left is System.Int64) {
                // Int64 products wrap at 64 bits in the default unchecked context, so 4294967296 *
                // 4294967296 gives 0.
                if (right is global::System.Int32) {
                  return (System.Int64)left * (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Int64)left * (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Int64)left * (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Int64)left * (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Int64)left * (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Int64)left * (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Int64)left * (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Int64)left * (System.Single)right;
                }
              }
              else if (left is System.Double) {
                // Any Double operand makes the product a Double. An out-of-range product becomes
                // positive or negative infinity instead of wrapping; 1e200 * 1e200 gives positive
                // infinity.
                if (right is global::System.Int32) {
                  return (System.Double)left * (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Double)left * (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Double)left * (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Double)left * (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Double)left * (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Double)left * (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Double)left * (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Double)left * (System.Single)right;
                }
              }
              else if (left is System.Char) {
                // A Char times any integer is at least an Int32, so 'A' * 2 gives 130.
                if (right is global::System.Int32) {
                  return (System.Char)left * (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Char)left * (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Char)left * (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Char)left * (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Char)left * (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Char)left * (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Char)left * (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Char)left * (System.Single)right;
                }
              }
              else if (left is System.Byte) {
                // Byte times Byte cannot exceed its Int32 result's range; the largest product is
                // 255 * 255 = 65025.
                if (right is global::System.Int32) {
                  return (System.Byte)left * (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Byte)left * (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Byte)left * (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Byte)left * (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Byte)left * (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Byte)left * (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Byte)left * (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Byte)left * (System.Single)right;
                }
              }
              else if (left is System.UInt32) {
                // A UInt32 times an Int32 or Int16 is computed in Int64, so 65536u * 65536 gives
                // 4294967296.
                if (right is global::System.Int32) {
                  return (System.UInt32)left * (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.UInt32)left * (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.UInt32)left * (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.UInt32)left * (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.UInt32)left * (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.UInt32)left * (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  // UInt32 times UInt32 stays unsigned and wraps at 32 bits, so 65536u * 65536u
                  // gives 0.
                  return (System.UInt32)left * (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.UInt32)left * (System.Single)right;
                }
              }
              else if (left is System.Single) {
                // Single products keep about seven significant digits. Single times Int64 converts
                // the Int64 to Single before multiplying.
                if (right is global::System.Int32) {
                  return (System.Single)left * (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Single)left * (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Single)left * (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Single)left * (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Single)left * (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Single)left * (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Single)left * (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Single)left * (System.Single)right;
                }
              }
            }
          }
          break;
          // Divide. The operands are folded outside the try, so a division by zero inside an
          // operand is caught by that nested call and reaches this level as null. Only integer
          // division throws DivideByZeroException. Double or Single division by zero does not
          // throw and returns an infinity or NaN.
          case Node.Kind.Divide: {
            // Division uses the same eight-by-eight table, but an integer pair uses C# integer
            // division, which truncates toward zero: 7 / 2 gives 3 and -7 / 2 gives -3. A
            // fractional quotient needs at least one Double or Single operand, as in 7 / 2.0,
            // which gives 3.5.
            BinaryOp divide = (BinaryOp)n;
            Object left = FoldExpression(divide.left);
            Object right = FoldExpression(divide.right);
            // Only DivideByZeroException is handled. .NET raises OverflowException for -2147483648
            // / -1 on Int32 and for the Int64 minimum divided by -1, and that exception leaves
            // FoldExpression and the constructor.
            try {
              if (left != null && right != null) {
                // An Int32 left divides as Int32 against Int32, Int16, Char and Byte. Against
                // Int64 or UInt32 the division is done in Int64.
                if (left is global::System.Int32) {
                  if (right is global::System.Int32) {
                    return (global::System.Int32)left / (global::System.Int32)right;
                  }
                  else if (right is System.Int16) {
                    return (global::System.Int32)left / (System.Int16)right;
                  }
                  else if (right is System.Int64) {
                    return (global::System.Int32)left / (System.Int64)right;
                  }
                  else if (right is System.Double) {
                    return (global::System.Int32)left / (System.Double)right;
                  }
                  else if (right is System.Char) {
                    return (global::System.Int32)left / (System.Char)right;
                  }
                  else if (right is System.Byte) {
                    return (global::System.Int32)left / (System.Byte)right;
                  }
                  else if (right is System.UInt32) {
                    // The conversion to Int64 puts both operands in 64 bits, so -7 / 3u gives -2
                    // and -7 is not reinterpreted as an unsigned value.
                    return (global::System.Int32)left / (long)(System.UInt32)right;
                  }
                  else if (right is System.Single) {
                    // Int32 over Single is a Single division, so 1 / 3f gives about 0.33333334 as
                    // a Single.
                    return (global::System.Int32)left / (System.Single)right;
                  }
                }
                else if (left is System.Int16) {
                  // Int16 operands divide as Int32, so -32768 / -1 with two Int16 values gives
                  // 32768 and raises no overflow.
                  if (right is global::System.Int32) {
                    return (System.Int16)left / (global::System.Int32)right;
                  }
                  else if (right is System.Int16) {
                    return (System.Int16)left / (System.Int16)right;
                  }
                  else if (right is System.Int64) {
                    return (System.Int16)left / (System.Int64)right;
                  }
                  else if (right is System.Double) {
                    return (System.Int16)left / (System.Double)right;
                  }
                  else if (right is System.Char) {
                    return (System.Int16)left / (System.Char)right;
                  }
                  else if (right is System.Byte) {
                    return (System.Int16)left / (System.Byte)right;
                  }
                  else if (right is System.UInt32) {
                    // The Int64 conversion of the UInt32 matches the promotion C# applies to this
                    // pair, so the quotient is an Int64.
                    return (System.Int16)left / (long)(System.UInt32)right;
                  }
                  else if (right is System.Single) {
                    return (System.Int16)left / (System.Single)right;
                  }
                }
                else if (left is System.Int64) {
                  // An Int64 dividend keeps a 64-bit quotient against every integer divisor,
                  // truncating toward zero: 10 / 4 gives 2.
                  if (right is global::System.Int32) {
                    return (System.Int64)left / (global::System.Int32)right;
                  }
                  else if (right is System.Int16) {
                    return (System.Int64)left / (System.Int16)right;
                  }
                  else if (right is System.Int64) {
                    return (System.Int64)left / (System.Int64)right;
                  }
                  else if (right is System.Double) {
                    return (System.Int64)left / (System.Double)right;
                  }
                  else if (right is System.Char) {
                    // The Char divisor is converted to Int64 by its code, so an Int64 100 divided
                    // by 'd' gives 1.
                    return (System.Int64)left / (long)(System.Char)right;
                  }
                  else if (right is System.Byte) {
                    return (System.Int64)left / (long)(System.Byte)right;
                  }
                  else if (right is System.UInt32) {
                    return (System.Int64)left / (long)(System.UInt32)right;
                  }
                  else if (right is System.Single) {
                    return (System.Int64)left / (System.Single)right;
                  }
                }
                else if (left is System.Double) {
                  // A Double dividend converts the divisor to Double first. The quotient is a
                  // Double, and an integer zero divisor does not reach the catch.
                  if (right is global::System.Int32) {
                    return (System.Double)left / (global::System.Int32)right;
                  }
                  else if (right is System.Int16) {
                    return (System.Double)left / (System.Int16)right;
                  }
                  else if (right is System.Int64) {
                    return (System.Double)left / (System.Int64)right;
                  }
                  else if (right is System.Double) {
                    return (System.Double)left / (System.Double)right;
                  }
                  else if (right is System.Char) {
                    return (System.Double)left / (System.Char)right;
                  }
                  else if (right is System.Byte) {
                    return (System.Double)left / (System.Byte)right;
                  }
                  else if (right is System.UInt32) {
                    return (System.Double)left / (System.UInt32)right;
                  }
                  else if (right is System.Single) {
                    return (System.Double)left / (System.Single)right;
                  }
                }
                else if (left is System.Char) {
                  // A Char dividend divides by its code, so 'd' / 10 gives the Int32 10.
                  if (right is global::System.Int32) {
                    return (System.Char)left / (global::System.Int32)right;
                  }
                  else if (right is System.Int16) {
                    return (System.Char)left / (System.Int16)right;
                  }
                  else if (right is System.Int64) {
                    // Widening the Char to Int64 makes this quotient an Int64.
                    return (long)(System.Char)left / (System.Int64)right;
                  }
                  else if (right is System.Double) {
                    return (System.Char)left / (System.Double)right;
                  }
                  else if (right is System.Char) {
                    return (System.Char)left / (System.Char)right;
                  }
                  else if (right is System.Byte) {
                    return (System.Char)left / (System.Byte)right;
                  }
                  else if (right is System.UInt32) {
                    return (System.Char)left / (System.UInt32)right;
                  }
                  else if (right is System.Single) {
                    return (System.Char)left / (System.Single)right;
                  }
                }
                else if (left is System.Byte) {
                  // Byte over any signed integer or Char divides as Int32, so a Byte 255 over an
                  // Int32 2 gives 127.
                  if (right is global::System.Int32) {
                    return (System.Byte)left / (global::System.Int32)right;
                  }
                  else if (right is System.Int16) {
                    return (System.Byte)left / (System.Int16)right;
                  }
                  else if (right is System.Int64) {
                    return (long)(System.Byte)left / (System.Int64)right;
                  }
                  else if (right is System.Double) {
                    return (System.Byte)left / (System.Double)right;
                  }
                  else if (right is System.Char) {
                    return (System.Byte)left / (System.Char)right;
                  }
                  else if (right is System.Byte) {
                    // Byte over Byte is Int32 division. A Byte 0 divisor throws
                    // DivideByZeroException, which the catch below turns into null with valid
                    // cleared.
                    return (System.Byte)left / (System.Byte)right;
                  }
                  else if (right is System.UInt32) {
                    return (System.Byte)left / (System.UInt32)right;
                  }
                  else if (right is System.Single) {
                    return (System.Byte)left / (System.Single)right;
                  }
                }
                else if (left is System.UInt32) {
                  if (right is global::System.Int32) {
                    // A UInt32 dividend over a signed divisor is computed in Int64 so the divisor
                    // keeps its sign: 10u / -3 gives -3.
                    return (long)(System.UInt32)left / (global::System.Int32)right;
                  }
                  else if (right is System.Int16) {
                    return (long)(System.UInt32)left / (System.Int16)right;
                  }
                  else if (right is System.Int64) {
                    return (long)(System.UInt32)left / (System.Int64)right;
                  }
                  else if (right is System.Double) {
                    return (System.UInt32)left / (System.Double)right;
                  }
                  else if (right is System.Char) {
                    return (System.UInt32)left / (System.Char)right;
                  }
                  else if (right is System.Byte) {
                    return (System.UInt32)left / (System.Byte)right;
                  }
                  else if (right is System.UInt32) {
                    // UInt32 over UInt32 stays unsigned: 4294967295u / 2u gives 2147483647.
                    return (System.UInt32)left / (System.UInt32)right;
                  }
                  else if (right is System.Single) {
                    return (System.UInt32)left / (System.Single)right;
                  }
                }
                else if (left is System.Single) {
                  // A Single dividend gives a Single quotient unless the divisor is a Double, in
                  // which case the quotient is a Double.
                  if (right is global::System.Int32) {
                    return (System.Single)left / (global::System.Int32)right;
                  }
                  else if (right is System.Int16) {
                    return (System.Single)left / (System.Int16)right;
                  }
                  else if (right is System.Int64) {
                    return (System.Single)left / (System.Int64)right;
                  }
                  else if (right is System.Double) {
                    return (System.Single)left / (System.Double)right;
                  }
                  else if (right is System.Char) {
                    return (System.Single)left / (System.Char)right;
                  }
                  else if (right is System.Byte) {
                    return (System.Single)left / (System.Byte)right;
                  }
                  else if (right is System.UInt32) {
                    return (System.Single)left / (System.UInt32)right;
                  }
                  else if (right is System.Single) {
                    return (System.Single)left / (System.Single)right;
                  }
                }
              }
            }
            catch (System.DivideByZeroException e) {
              // Clearing valid marks the whole constant as not foldable. Returning null then makes
              // each enclosing operator break to the shared exit as well.
              this.valid = false;
              return null;
            }
          }
          break;
          case Node.Kind.Div: {
            // Div is computed with the same table and C# operators as Divide, so the two kinds
            // fold identical operands to identical values. For integers, 7 div 2 gives 3 and -7
            // div 2 gives -3.
            BinaryOp diva = (BinaryOp)n;
            // As in Divide, both operands are folded before the try. A zero divisor inside an
            // operand is caught by that nested call and reaches this level as null.
            Object left = FoldExpression(diva.left);
            Object right = FoldExpression(diva.right);
            // The try covers only the division itself, and only DivideByZeroException is caught.
            // An OverflowException from the minimum Int32 or Int64 divided by -1 propagates out.
            try {
              if (left != null && right != null) {
                if (left is global::System.Int32) {
                  if (right is global::System.Int32) {
                    // Int32 div Int32 truncates toward zero, so 7 div -2 gives -3, and any nonzero
                    // remainder is dropped.
                    return (global::System.Int32)left / (global::System.Int32)right;
                  }
                  else if (right is System.Int16) {
                    return (global::System.Int32)left / (System.Int16)right;
                  }
                  else if (right is System.Int64) {
                    return (global::System.Int32)left / (System.Int64)right;
                  }
                  else if (right is System.Double) {
                    return (global::System.Int32)left / (System.Double)right;
                  }
                  else if (right is System.Char) {
                    return (global::System.Int32)left / (System.Char)right;
                  }
                  else if (right is System.Byte) {
                    return (global::System.Int32)left / (System.Byte)right;
                  }
                  else if (right is System.UInt32) {
                    // Int32 over UInt32 is computed in Int64, so 10 div 4294967295u gives 0 and
                    // -10 div 3u gives -3.
                    return (global::System.Int32)left / (long)(System.UInt32)right;
                  }
                  else if (right is System.Single) {
                    return (global::System.Int32)left / (System.Single)right;
                  }
                }
                else if (left is System.Int16) {
                  // Int16 values are promoted to Int32 before dividing. A zero Int16 divisor still
                  // throws and is caught below.
                  if (right is global::System.Int32) {
                    return (System.Int16)left / (global::System.Int32)right;
                  }
                  else if (right is System.Int16) {
                    return (System.Int16)left / (System.Int16)right;
                  }
                  else if (right is System.Int64) {
                    return (System.Int16)left / (System.Int64)right;
                  }
                  else if (right is System.Double) {
                    return (System.Int16)left / (System.Double)right;
                  }
                  else if (right is System.Char) {
                    return (System.Int16)left / (System.Char)right;
                  }
                  else if (right is System.Byte) {
                    return (System.Int16)left / (System.Byte)right;
                  }
                  else if (right is System.UInt32) {
                    return (System.Int16)left / (long)(System.UInt32)right;
                  }
                  else if (right is System.Single) {
                    return (System.Int16)left / (System.Single)right;
                  }
                }
                else if (left is System.Int64) {
                  // An Int64 dividend keeps a 64-bit quotient against every integer divisor. Char,
                  // Byte and UInt32 divisors are widened explicitly, which gives the same result
                  // C# promotion would.
                  if (right is global::System.Int32) {
                    return (System.Int64)left / (global::System.Int32)right;
                  }
                  else if (right is System.Int16) {
                    return (System.Int64)left / (System.Int16)right;
                  }
                  else if (right is System.Int64) {
                    return (System.Int64)left / (System.Int64)right;
                  }
                  else if (right is System.Double) {
                    return (System.Int64)left / (System.Double)right;
                  }
                  else if (right is System.Char) {
                    return (System.Int64)left / (long)(System.Char)right;
                  }
                  else if (right is System.Byte) {
                    return (System.Int64)left / (long)(System.Byte)right;
                  }
                  else if (right is System.UInt32) {
                    return (System.Int64)left / (long)(System.UInt32)right;
                  }
                  else if (right is System.Single) {
                    return (System.Int64)left / (System.Single)right;
                  }
                }
                else if (left is System.Double) {
                  // A Double dividend gives a floating quotient with no truncation, so 7.5 div 2
                  // gives 3.75.
                  if (right is global::System.Int32) {
                    return (System.Double)left / (global::System.Int32)right;
                  }
                  else if (right is System.Int16) {
                    return (System.Double)left / (System.Int16)right;
                  }
                  else if (right is System.Int64) {
                    return (System.Double)left / (System.Int64)right;
                  }
                  else if (right is System.Double) {
                    return (System.Double)left / (System.Double)right;
                  }
                  else if (right is System.Char) {
                    return (System.Double)left / (System.Char)right;
                  }
                  else if (right is System.Byte) {
                    return (System.Double)left / (System.Byte)right;
                  }
                  else if (right is System.UInt32) {
                    return (System.Double)left / (System.UInt32)right;
                  }
                  else if (right is System.Single) {
                    return (System.Double)left / (System.Single)right;
                  }
                }
                else if (left is System.Char) {
                  // A Char dividend divides by its code and gives an Int32, or an Int64 against an
                  // Int64 divisor. So 'z' div 2 gives 61.
                  if (right is global::System.Int32) {
                    return (System.Char)left / (global::System.Int32)right;
                  }
                  else if (right is System.Int16) {
                    return (System.Char)left / (System.Int16)right;
                  }
                  else if (right is System.Int64) {
                    // Widening the Char to Int64 keeps this quotient in 64 bits.
                    return (long)(System.Char)left / (System.Int64)right;
                  }
                  else if (right is System.Double) {
                    return (System.Char)left / (System.Double)right;
                  }
                  else if (right is System.Char) {
                    return (System.Char)left / (System.Char)right;
                  }
                  else if (right is System.Byte) {
                    return (System.Char)left / (System.Byte)right;
                  }
                  else if (right is System.UInt32) {
                    return (System.Char)left / (System.UInt32)right;
                  }
                  else if (right is System.Single) {
                    return (System.Char)left / (System.Single)right;
                  }
                }
                else if (left is System.Byte) {
                  // A Byte dividend behaves like an Int32 one against signed and Char divisors, so
                  // Byte 255 div 2 gives 127.
                  if (right is global::System.Int32) {
                    return (System.Byte)left / (global::System.Int32)right;
                  }
                  else if (right is System.Int16) {
                    return (System.Byte)left / (System.Int16)right;
                  }
                  else if (right is System.Int64) {
                    return (long)(System.Byte)left / (System.Int64)right;
                  }
                  else if (right is System.Double) {
                    return (System.Byte)left / (System.Double)right;
                  }
                  else if (right is System.Char) {
                    return (System.Byte)left / (System.Char)right;
                  }
                  else if (right is System.Byte) {
                    return (System.Byte)left / (System.Byte)right;
                  }
                  else if (right is System.UInt32) {
                    // Byte over UInt32 is an unsigned UInt32 division, so Byte 200 div 3u gives
                    // 66.
                    return (System.Byte)left / (System.UInt32)right;
                  }
                  else if (right is System.Single) {
                    return (System.Byte)left / (System.Single)right;
                  }
                }
                else if (left is System.UInt32) {
                  // UInt32 over Int32 or Int16 is widened to Int64 so a negative divisor keeps its
                  // sign: 9u div -2 gives -4.
                  if (right is global::System.Int32) {
                    return (long)(System.UInt32)left / (global::System.Int32)right;
                  }
                  else if (right is System.Int16) {
                    return (long)(System.UInt32)left / (System.Int16)right;
                  }
                  else if (right is System.Int64) {
                    return (long)(System.UInt32)left / (System.Int64)right;
                  }
                  else if (right is System.Double) {
                    return (System.UInt32)left / (System.Double)right;
                  }
                  else if (right is System.Char) {
                    return (System.UInt32)left / (System.Char)right;
                  }
                  else if (right is System.Byte) {
                    return (System.UInt32)left / (System.Byte)right;
                  }
                  else if (right is System.UInt32) {
                    // UInt32 over UInt32 stays unsigned: 4294967295u div 4294967295u gives 1.
                    return (System.UInt32)left / (System.UInt32)right;
                  }
                  else if (right is System.Single) {
                    return (System.UInt32)left / (System.Single)right;
                  }
                }
                else if (left is System.Single) {
                  // A Single dividend gives a Single quotient, or a Double quotient against a
                  // Double divisor.
                  if (right is global::System.Int32) {
                    return (System.Single)left / (global::System.Int32)right;
                  }
                  else if (right is System.Int16) {
                    return (System.Single)left / (System.Int16)right;
                  }
                  else if (right is System.Int64) {
                    return (System.Single)left / (System.Int64)right;
                  }
                  else if (right is System.Double) {
                    return (System.Single)left / (System.Double)right;
                  }
                  else if (right is System.Char) {
                    return (System.Single)left / (System.Char)right;
                  }
                  else if (right is System.Byte) {
                    return (System.Single)left / (System.Byte)right;
                  }
                  else if (right is System.UInt32) {
                    return (System.Single)left / (System.UInt32)right;
                  }
                  else if (right is System.Single) {
                    return (System.Single)left / (System.Single)right;
                  }
                }
              }
            }
            catch (System.DivideByZeroException e) {
              // Same rule as Divide: an integer divisor of zero gives null and clears valid.
              this.valid = false;
              // Null propagates upward, so every enclosing operator also breaks to the shared
              // exit.
              return null;
            }
          }
          break;
          case Node.Kind.Mod: {
            // Mod uses the C# % operator, whose result takes the sign of the dividend: -7 mod 3
            // gives -1 and 7 mod -3 gives 1. The same type table and promotion apply. A Double or
            // Single operand gives a floating remainder, so 7.5 mod 2 gives 1.5.
            BinaryOp mod = (BinaryOp)n;
            Object left = FoldExpression(mod.left);
            Object right = FoldExpression(mod.right);
            // Operands are folded before the try, as in Divide, so only the remainder operation
            // itself can reach the catch.
            try {
              if (left != null && right != null) {
                if (left is global::System.Int32) {
                  // Int32 mod Int32 stays 32-bit, and an integer zero divisor such as 5 mod 0
                  // throws and is caught below.
                  if (right is global::System.Int32) {
                    return (global::System.Int32)left % (global::System.Int32)right;
                  }
                  else if (right is System.Int16) {
                    return (global::System.Int32)left % (System.Int16)right;
                  }
                  else if (right is System.Int64) {
                    return (global::System.Int32)left % (System.Int64)right;
                  }
                  else if (right is System.Double) {
                    return (global::System.Int32)left % (System.Double)right;
                  }
                  else if (right is System.Char) {
                    return (global::System.Int32)left % (System.Char)right;
                  }
                  else if (right is System.Byte) {
                    return (global::System.Int32)left % (System.Byte)right;
                  }
                  else if (right is System.UInt32) {
                    // The Int64 conversion keeps the dividend's sign, so -7 mod 3u gives -1 rather
                    // than an unsigned remainder.
                    return (global::System.Int32)left % (long)(System.UInt32)right;
                  }
                  else if (right is System.Single) {
                    return (global::System.Int32)left % (System.Single)right;
                  }
                }
                else if (left is System.Int16) {
                  // Int16 remainders are computed as Int32, so -32768 mod 10 gives -8.
                  if (right is global::System.Int32) {
                    return (System.Int16)left % (global::System.Int32)right;
                  }
                  else if (right is System.Int16) {
                    return (System.Int16)left % (System.Int16)right;
                  }
                  else if (right is System.Int64) {
                    return (System.Int16)left % (System.Int64)right;
                  }
                  else if (right is System.Double) {
                    return (System.Int16)left % (System.Double)right;
                  }
                  else if (right is System.Char) {
                    return (System.Int16)left % (System.Char)right;
                  }
                  else if (right is System.Byte) {
                    return (System.Int16)left % (System.Byte)right;
                  }
                  else if (right is System.UInt32) {
                    return (System.Int16)left % (long)(System.UInt32)right;
                  }
                  else if (right is System.Single) {
                    return (System.Int16)left % (System.Single)right;
                  }
                }
                else if (left is System.Int64) {
                  // Int64 remainders stay 64-bit against every integer divisor. Char, Byte and
                  // UInt32 divisors are widened explicitly.
                  if (right is global::System.Int32) {
                    return (System.Int64)left % (global::System.Int32)right;
                  }
                  else if (right is System.Int16) {
                    return (System.Int64)left % (System.Int16)right;
                  }
                  else if (right is System.Int64) {
                    return (System.Int64)left % (System.Int64)right;
                  }
                  else if (right is System.Double) {
                    return (System.Int64)left % (System.Double)right;
                  }
                  else if (right is System.Char) {
                    return (System.Int64)left % (long)(System.Char)right;
                  }
                  else if (right is System.Byte) {
                    return (System.Int64)left % (long)(System.Byte)right;
                  }
                  else if (right is System.UInt32) {
                    return (System.Int64)left % (long)(System.UInt32)right;
                  }
                  else if (right is System.Single) {
                    return (System.Int64)left % (System.Single)right;
                  }
                }
                else if (left is System.Double) {
                  // A Double remainder follows IEEE rules instead of throwing: a zero divisor
                  // gives NaN, and 5.5 mod 2 gives 1.5.
                  if (right is global::System.Int32) {
                    return (System.Double)left % (global::System.Int32)right;
                  }
                  else if (right is System.Int16) {
                    return (System.Double)left % (System.Int16)right;
                  }
                  else if (right is System.Int64) {
                    return (System.Double)left % (System.Int64)right;
                  }
                  else if (right is System.Double) {
                    return (System.Double)left % (System.Double)right;
                  }
                  else if (right is System.Char) {
                    return (System.Double)left % (System.Char)right;
                  }
                  else if (right is System.Byte) {
                    return (System.Double)left % (System.Byte)right;
                  }
                  else if (right is System.UInt32) {
                    return (System.Double)left % (System.UInt32)right;
                  }
                  else if (right is System.Single) {
                    return (System.Double)left % (System.Single)right;
                  }
                }
                else if (left is System.Char) {
                  // A Char dividend uses its code, so 'z' mod 10 takes 122 and gives the Int32 2.
                  if (right is global::System.Int32) {
                    return (System.Char)left % (global::System.Int32)right;
                  }
                  else if (right is System.Int16) {
                    return (System.Char)left % (System.Int16)right;
                  }
                  else if (right is System.Int64) {
                    return (long)(System.Char)left % (System.Int64)right;
                  }
                  else if (right is System.Double) {
                    return (System.Char)left % (System.Double)right;
                  }
                  else if (right is System.Char) {
                    return (System.Char)left % (System.Char)right;
                  }
                  else if (right is System.Byte) {
                    return (System.Char)left % (System.Byte)right;
                  }
                  else if (right is System.UInt32) {
                    return (System.Char)left % (System.UInt32)right;
                  }
                  else if (right is System.Single) {
                    return (System.Char)left % (System.Single)right;
                  }
                }
                else if (left is System.Byte) {
                  // Byte remainders are Int32. Against a Byte divisor they lie between 0 and 254,
                  // since both operands are non-negative.
                  if (right is global::System.Int32) {
                    return (System.Byte)left % (global::System.Int32)right;
                  }
                  else if (right is System.Int16) {
                    return (System.Byte)left % (System.Int16)right;
                  }
                  else if (right is System.Int64) {
                    return (long)(System.Byte)left % (System.Int64)right;
                  }
                  else if (right is System.Double) {
                    return (System.Byte)left % (System.Double)right;
                  }
                  else if (right is System.Char) {
                    return (System.Byte)left % (System.Char)right;
                  }
                  else if (right is System.Byte) {
                    return (System.Byte)left % (System.Byte)right;
                  }
                  else if (right is System.UInt32) {
                    return (System.Byte)left % (System.UInt32)right;
                  }
                  else if (right is System.Single) {
                    return (System.Byte)left % (System.Single)right;
                  }
                }
                else if (left is System.UInt32) {
                  // A UInt32 dividend over a signed divisor is widened to Int64, so 7u mod -3
                  // gives 1.
                  if (right is global::System.Int32) {
                    return (long)(System.UInt32)left % (global::System.Int32)right;
                  }
                  else if (right is System.Int16) {
                    return (long)(System.UInt32)left % (System.Int16)right;
                  }
                  else if (right is System.Int64) {
                    return (long)(System.UInt32)left % (System.Int64)right;
                  }
                  else if (right is System.Double) {
                    return (System.UInt32)left % (System.Double)right;
                  }
                  else if (right is System.Char) {
                    return (System.UInt32)left % (System.Char)right;
                  }
                  else if (right is System.Byte) {
                    return (System.UInt32)left % (System.Byte)right;
                  }
                  else if (right is System.UInt32) {
                    // UInt32 mod UInt32 stays unsigned: 4294967295u mod 10u gives 5.
                    return (System.UInt32)left % (System.UInt32)right;
                  }
                  else if (right is System.Single) {
                    return (System.UInt32)left % (System.Single)right;
                  }
                }
                else if (left is System.Single) {
                  // Single remainders follow the same floating rules as Double, so 7.5f mod 2
                  // gives 1.5f and a zero divisor gives NaN.
                  if (right is global::System.Int32) {
                    return (System.Single)left % (global::System.Int32)right;
                  }
                  else if (right is System.Int16) {
                    return (System.Single)left % (System.Int16)right;
                  }
                  else if (right is System.Int64) {
                    return (System.Single)left % (System.Int64)right;
                  }
                  else if (right is System.Double) {
                    return (System.Single)left % (System.Double)right;
                  }
                  else if (right is System.Char) {
                    return (System.Single)left % (System.Char)right;
                  }
                  else if (right is System.Byte) {
                    return (System.Single)left % (System.Byte)right;
                  }
                  else if (right is System.UInt32) {
                    return (System.Single)left % (System.UInt32)right;
                  }
                  else if (right is System.Single) {
                    return (System.Single)left % (System.Single)right;
                  }
                }
              }
            }
            catch (System.DivideByZeroException e) {
              // Only an integer divisor of zero reaches this catch, giving null with valid
              // cleared.
              this.valid = false;
              // Null goes back to the parent, which then breaks to the shared exit as well.
              return null;
            }
          }
          break;
          case Node.Kind.Shr: {
            // Shifts fold only when both operands are Int32, Int16, Char or Byte, which is 16 of
            // the 64 pairs. An Int64, UInt32 or floating operand on either side ends at the shared
            // exit. Smaller left operands are promoted to Int32, so every folded shift yields an
            // Int32.
            BinaryOp shr = (BinaryOp)n;
            Object left = FoldExpression(shr.left);
            Object right = FoldExpression(shr.right);
            // A null operand, or a type outside the four supported ones, falls to the break after
            // this block.
            if (left != null && right != null) {
              if (left is global::System.Int32) {
                // C# uses only the low five bits of the count for an Int32. So 256 shr 33 shifts
                // by 1 and gives 128, and a count of -1 becomes 31. The shift is arithmetic, so -8
                // shr 1 gives -4.
                if (right is global::System.Int32) {
                  return (global::System.Int32)left >> (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (global::System.Int32)left >> (System.Int16)right;
                }
                else if (right is System.Char) {
                  return (global::System.Int32)left >> (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (global::System.Int32)left >> (System.Byte)right;
                }
              }
              else if (left is System.Int16) {
                // An Int16 is sign-extended to Int32 before shifting, so -32768 shr 4 gives -2048.
                if (right is global::System.Int32) {
                  return (System.Int16)left >> (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Int16)left >> (System.Int16)right;
                }
                else if (right is System.Char) {
                  return (System.Int16)left >> (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Int16)left >> (System.Byte)right;
                }
              }
              else if (left is System.Char) {
                // A Char shifts by its code as a non-negative Int32, so 'A' shr 1 gives 32.
                if (right is global::System.Int32) {
                  return (System.Char)left >> (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Char)left >> (System.Int16)right;
                }
                else if (right is System.Char) {
                  return (System.Char)left >> (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Char)left >> (System.Byte)right;
                }
              }
              else if (left is System.Byte) {
                // A Byte shifts as a non-negative Int32, so 255 shr 4 gives 15.
                if (right is global::System.Int32) {
                  return (System.Byte)left >> (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Byte)left >> (System.Int16)right;
                }
                else if (right is System.Char) {
                  return (System.Byte)left >> (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Byte)left >> (System.Byte)right;
                }
              }
            }
          }
          break;
          case Node.Kind.Shl: {
            // Left shifts support the same four types as Shr and also always produce an Int32.
            // Bits pushed past bit 31 are lost, and the count is masked to five bits.
            BinaryOp shl = (BinaryOp)n;
            Object left = FoldExpression(shl.left);
            Object right = FoldExpression(shl.right);
            if (left != null && right != null) {
              if (left is global::System.Int32) {
                if (right is global::System.Int32) {
                  // 1 shl 31 gives -2147483648, and 1 shl 32 gives 1 because the masked count is
                  // 0.
                  return (global::System.Int32)left << (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (global::System.Int32)left << (System.Int16)right;
                }
                else if (right is System.Char) {
                  return (global::System.Int32)left << (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (global::System.Int32)left << (System.Byte)right;
                }
              }
              else if (left is System.Int16) {
                // Because of promotion, an Int16 shifted left is not cut back to 16 bits: Int16 1
                // shl 20 gives 1048576.
                if (right is global::System.Int32) {
                  return (System.Int16)left << (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Int16)left << (System.Int16)right;
                }
                else if (right is System.Char) {
                  return (System.Int16)left << (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Int16)left << (System.Byte)right;
                }
              }
              else if (left is System.Char) {
                // A Char is shifted by its code and returned as an Int32, so 'A' shl 1 gives 130.
                if (right is global::System.Int32) {
                  return (System.Char)left << (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Char)left << (System.Int16)right;
                }
                else if (right is System.Char) {
                  return (System.Char)left << (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Char)left << (System.Byte)right;
                }
              }
              else if (left is System.Byte) {
                // A Byte is not cut back to 8 bits, so Byte 255 shl 8 gives the Int32 65280.
                if (right is global::System.Int32) {
                  return (System.Byte)left << (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Byte)left << (System.Int16)right;
                }
                else if (right is System.Char) {
                  return (System.Byte)left << (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Byte)left << (System.Byte)right;
                }
              }
            }
          }
          break;
          case Node.Kind.GT: {
            // Comparisons use the same eight-by-eight table and return a boxed Boolean. Pairs that
            // mix a signed Int32 or Int16 with a UInt32 are widened to Int64 explicitly. So -1 >
            // 4294967295u is false, and the bit patterns are never compared.
            BinaryOp gt = (BinaryOp)n;
            Object left = FoldExpression(gt.left);
            Object right = FoldExpression(gt.right);
            if (left != null && right != null) {
              // An Int32 left compares by value with every supported type. Against a Double or
              // Single it is converted first, so 16777217 > 16777216f is false because the Int32
              // rounds to 16777216 as a Single.
              if (left is global::System.Int32) {
                if (right is global::System.Int32) {
                  return (global::System.Int32)left > (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (global::System.Int32)left > (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (global::System.Int32)left > (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (global::System.Int32)left > (System.Double)right;
                }
                else if (right is System.Char) {
                  return (global::System.Int32)left > (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (global::System.Int32)left > (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  // Both sides become Int64, so -1 > 0u is false while 5 > 4u is true.
                  return (global::System.Int32)left > (long)(System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (global::System.Int32)left > (System.Single)right;
                }
              }
              else if (left is System.Int16) {
                // Int16 values compare after promotion to Int32, which keeps the sign: Int16 -1 >
                // Byte 0 is false.
                if (right is global::System.Int32) {
                  return (System.Int16)left > (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Int16)left > (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Int16)left > (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Int16)left > (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Int16)left > (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Int16)left > (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Int16)left > (long)(System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Int16)left > (System.Single)right;
                }
              }
              else if (left is System.Int64) {
                // An Int64 left compares in 64 bits against every integer right. Char, Byte and
                // UInt32 are widened explicitly.
                if (right is global::System.Int32) {
                  return (System.Int64)left > (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Int64)left > (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Int64)left > (System.Int64)right;
                }
                else if (right is System.Double) {
                  // Comparing Int64 with Double converts the Int64, so 9007199254740993 >
                  // 9007199254740992.0 is false because both round to the same Double.
                  return (System.Int64)left > (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Int64)left > (long)(System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Int64)left > (long)(System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Int64)left > (long)(System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Int64)left > (System.Single)right;
                }
              }
              else if (left is System.Double) {
                // Any comparison involving a NaN Double gives false, so a NaN produced by folding
                // 0.0 / 0.0 is not greater than anything.
                if (right is global::System.Int32) {
                  return (System.Double)left > (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Double)left > (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Double)left > (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Double)left > (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Double)left > (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Double)left > (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Double)left > (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Double)left > (System.Single)right;
                }
              }
              else if (left is System.Char) {
                // A Char compares by its code, so 'b' > 'a' is true and 'A' > 64 is true.
                if (right is global::System.Int32) {
                  return (System.Char)left > (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Char)left > (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (long)(System.Char)left > (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Char)left > (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Char)left > (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Char)left > (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Char)left > (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Char)left > (System.Single)right;
                }
              }
              else if (left is System.Byte) {
                // A Byte compares as a non-negative value, so Byte 200 > Int16 -1 is true.
                if (right is global::System.Int32) {
                  return (System.Byte)left > (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Byte)left > (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (long)(System.Byte)left > (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Byte)left > (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Byte)left > (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Byte)left > (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Byte)left > (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Byte)left > (System.Single)right;
                }
              }
              else if (left is System.UInt32) {
                // A UInt32 left against a signed right is widened to Int64, so 4294967295u > -1 is
                // true.
                if (right is global::System.Int32) {
                  return (long)(System.UInt32)left > (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (long)(System.UInt32)left > (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (long)(System.UInt32)left > (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.UInt32)left > (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.UInt32)left > (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.UInt32)left > (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.UInt32)left > (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.UInt32)left > (System.Single)right;
                }
              }
              else if (left is System.Single) {
                // Against a Double the Single is widened first, so 0.1f > 0.1 is true, since the
                // Single is about 0.10000000149.
                if (right is global::System.Int32) {
                  return (System.Single)left > (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Single)left > (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Single)left > (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Single)left > (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Single)left > (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Single)left > (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Single)left > (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Single)left > (System.Single)right;
                }
              }
            }
          }
          break;
          case Node.Kind.LT: {
            // Less-than has the same branches as greater-than with the operator reversed and
            // returns a boxed Boolean. A NaN on either side gives false.
            BinaryOp lt = (BinaryOp)n;
            Object left = FoldExpression(lt.left);
            Object right = FoldExpression(lt.right);
            if (left != null && right != null) {
              if (left is global::System.Int32) {
                if (right is global::System.Int32) {
                  return (global::System.Int32)left < (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (global::System.Int32)left < (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (global::System.Int32)left < (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (global::System.Int32)left < (System.Double)right;
                }
                else if (right is System.Char) {
                  return (global::System.Int32)left < (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (global::System.Int32)left < (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  // Both sides are compared as Int64, so -1 < 1u is true and the Int32 is not
                  // reinterpreted as unsigned.
                  return (global::System.Int32)left < (long)(System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (global::System.Int32)left < (System.Single)right;
                }
              }
              else if (left is System.Int16) {
                // Int16 and Char compare by value after promotion, so Int16 -1 < 'A' is true.
                if (right is global::System.Int32) {
                  return (System.Int16)left < (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Int16)left < (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Int16)left < (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Int16)left < (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Int16)left < (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Int16)left < (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Int16)left < (long)(System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Int16)left < (System.Single)right;
                }
              }
              else if (left is System.Int64) {
                // Int64 against UInt32 compares in 64 bits, so 4294967296 < 4294967295u is false.
                if (right is global::System.Int32) {
                  return (System.Int64)left < (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Int64)left < (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Int64)left < (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Int64)left < (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Int64)left < (long)(System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Int64)left < (long)(System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Int64)left < (long)(System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Int64)left < (System.Single)right;
                }
              }
              else if (left is System.Double) {
                // Infinities compare normally, so a positive infinity folded from 1.0 / 0 is not
                // less than 1e308.
                if (right is global::System.Int32) {
                  return (System.Double)left < (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Double)left < (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Double)left < (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Double)left < (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Double)left < (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Double)left < (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Double)left < (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Double)left < (System.Single)right;
                }
              }
              else if (left is System.Char) {
                // Chars compare by code, so '0' < '9' is true, comparing 48 with 57.
                if (right is global::System.Int32) {
                  return (System.Char)left < (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Char)left < (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (long)(System.Char)left < (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Char)left < (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Char)left < (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Char)left < (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Char)left < (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Char)left < (System.Single)right;
                }
              }
              else if (left is System.Byte) {
                // A Byte is never treated as signed, so Byte 0 < Int16 -1 is false.
                if (right is global::System.Int32) {
                  return (System.Byte)left < (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Byte)left < (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (long)(System.Byte)left < (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Byte)left < (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Byte)left < (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Byte)left < (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Byte)left < (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Byte)left < (System.Single)right;
                }
              }
              else if (left is System.UInt32) {
                // Both sides become Int64, so 3u < -1 is false because -1 stays negative.
                if (right is global::System.Int32) {
                  return (long)(System.UInt32)left < (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (long)(System.UInt32)left < (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (long)(System.UInt32)left < (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.UInt32)left < (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.UInt32)left < (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.UInt32)left < (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.UInt32)left < (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.UInt32)left < (System.Single)right;
                }
              }
              else if (left is System.Single) {
                // The Single is widened against a Double, so 0.1f < 0.1 is false.
                if (right is global::System.Int32) {
                  return (System.Single)left < (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Single)left < (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Single)left < (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Single)left < (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Single)left < (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Single)left < (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Single)left < (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Single)left < (System.Single)right;
                }
              }
            }
          }
          break;
          case Node.Kind.LE: {
            // Less-or-equal shares the table, and equal values satisfy it, so 3 <= 3.0 is true
            // after the Int32 is converted to Double. A NaN operand gives false.
            BinaryOp le = (BinaryOp)n;
            Object left = FoldExpression(le.left);
            Object right = FoldExpression(le.right);
            if (left != null && right != null) {
              if (left is global::System.Int32) {
                if (right is global::System.Int32) {
                  return (global::System.Int32)left <= (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (global::System.Int32)left <= (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (global::System.Int32)left <= (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (global::System.Int32)left <= (System.Double)right;
                }
                else if (right is System.Char) {
                  return (global::System.Int32)left <= (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (global::System.Int32)left <= (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  // The comparison is done in Int64, so -1 <= 4294967295u is true.
                  return (global::System.Int32)left <= (long)(System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (global::System.Int32)left <= (System.Single)right;
                }
              }
              else if (left is System.Int16) {
                // Int16 32767 <= Int32 32768 is true, since both are compared as Int32.
                if (right is global::System.Int32) {
                  return (System.Int16)left <= (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Int16)left <= (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Int16)left <= (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Int16)left <= (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Int16)left <= (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Int16)left <= (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Int16)left <= (long)(System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Int16)left <= (System.Single)right;
                }
              }
              else if (left is System.Int64) {
                // Against a Single the Int64 is converted to Single, so 16777217 <= 16777216f is
                // true after rounding.
                if (right is global::System.Int32) {
                  return (System.Int64)left <= (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Int64)left <= (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Int64)left <= (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Int64)left <= (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Int64)left <= (long)(System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Int64)left <= (long)(System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Int64)left <= (long)(System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Int64)left <= (System.Single)right;
                }
              }
              else if (left is System.Double) {
                // NaN <= NaN is false, so a NaN constant never compares as less-or-equal to
                // itself.
                if (right is global::System.Int32) {
                  return (System.Double)left <= (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Double)left <= (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Double)left <= (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Double)left <= (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Double)left <= (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Double)left <= (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Double)left <= (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Double)left <= (System.Single)right;
                }
              }
              else if (left is System.Char) {
                // A Char compares by code, so 'a' <= 97 is true.
                if (right is global::System.Int32) {
                  return (System.Char)left <= (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Char)left <= (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (long)(System.Char)left <= (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Char)left <= (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Char)left <= (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Char)left <= (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Char)left <= (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Char)left <= (System.Single)right;
                }
              }
              else if (left is System.Byte) {
                // A Byte is never treated as signed, so Byte 0 <= Int16 -1 is false.
                if (right is global::System.Int32) {
                  return (System.Byte)left <= (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Byte)left <= (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (long)(System.Byte)left <= (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Byte)left <= (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Byte)left <= (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Byte)left <= (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Byte)left <= (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Byte)left <= (System.Single)right;
                }
              }
              else if (left is System.UInt32) {
                // Widening to Int64 keeps the sign of the right side, so 0u <= -1 is false.
                if (right is global::System.Int32) {
                  return (long)(System.UInt32)left <= (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (long)(System.UInt32)left <= (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (long)(System.UInt32)left <= (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.UInt32)left <= (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.UInt32)left <= (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.UInt32)left <= (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.UInt32)left <= (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.UInt32)left <= (System.Single)right;
                }
              }
              else if (left is System.Single) {
                // The widened Single is slightly larger, so 0.1f <= 0.1 is false.
                if (right is global::System.Int32) {
                  return (System.Single)left <= (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Single)left <= (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Single)left <= (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Single)left <= (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Single)left <= (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Single)left <= (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Single)left <= (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Single)left <= (System.Single)right;
                }
              }
            }
          }
          break;
          case Node.Kind.GE: {
            // Greater-or-equal uses the same table and returns a boxed Boolean, and a NaN operand
            // on either side gives false.
            BinaryOp ge = (BinaryOp)n;
            Object left = FoldExpression(ge.left);
            Object right = FoldExpression(ge.right);
            if (left != null && right != null) {
              // An Int32 left is converted to a floating right's type, so 3 >= 2.5 is true.
              if (left is global::System.Int32) {
                if (right is global::System.Int32) {
                  return (global::System.Int32)left >= (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (global::System.Int32)left >= (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (global::System.Int32)left >= (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (global::System.Int32)left >= (System.Double)right;
                }
                else if (right is System.Char) {
                  return (global::System.Int32)left >= (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (global::System.Int32)left >= (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (global::System.Int32)left >= (long)(System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (global::System.Int32)left >= (System.Single)right;
                }
              }
              else if (left is System.Int16) {
                // Against a UInt32 the comparison is done in Int64, so Int16 -1 >= 0u is false.
                if (right is global::System.Int32) {
                  return (System.Int16)left >= (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Int16)left >= (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Int16)left >= (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Int16)left >= (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Int16)left >= (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Int16)left >= (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Int16)left >= (long)(System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Int16)left >= (System.Single)right;
                }
              }
              else if (left is System.Int64) {
                // Int64 against UInt32 compares in 64 bits, so 4294967296 >= 4294967295u is true.
                if (right is global::System.Int32) {
                  return (System.Int64)left >= (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Int64)left >= (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Int64)left >= (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Int64)left >= (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Int64)left >= (long)(System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Int64)left >= (long)(System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Int64)left >= (long)(System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Int64)left >= (System.Single)right;
                }
              }
              else if (left is System.Double) {
                // The Single right is widened to about 0.10000000149, so 0.1 >= 0.1f is false.
                if (right is global::System.Int32) {
                  return (System.Double)left >= (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Double)left >= (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Double)left >= (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Double)left >= (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Double)left >= (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Double)left >= (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Double)left >= (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Double)left >= (System.Single)right;
                }
              }
              else if (left is System.Char) {
                // Chars compare by code, so 'Z' >= 'a' is false because 90 is less than 97.
                if (right is global::System.Int32) {
                  return (System.Char)left >= (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Char)left >= (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (long)(System.Char)left >= (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Char)left >= (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Char)left >= (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Char)left >= (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Char)left >= (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Char)left >= (System.Single)right;
                }
              }
              else if (left is System.Byte) {
                // A Byte compares by value with every type, so Byte 255 >= Int32 255 is true.
                if (right is global::System.Int32) {
                  return (System.Byte)left >= (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Byte)left >= (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (long)(System.Byte)left >= (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Byte)left >= (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Byte)left >= (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Byte)left >= (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Byte)left >= (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Byte)left >= (System.Single)right;
                }
              }
              else if (left is System.UInt32) {
                // Against a signed right the comparison is done in Int64, so 0u >= -5 is true.
                if (right is global::System.Int32) {
                  return (long)(System.UInt32)left >= (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (long)(System.UInt32)left >= (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (long)(System.UInt32)left >= (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.UInt32)left >= (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.UInt32)left >= (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.UInt32)left >= (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.UInt32)left >= (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.UInt32)left >= (System.Single)right;
                }
              }
              else if (left is System.Single) {
                // A NaN Single makes greater-or-equal false against any right operand.
                if (right is global::System.Int32) {
                  return (System.Single)left >= (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Single)left >= (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Single)left >= (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Single)left >= (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Single)left >= (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Single)left >= (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Single)left >= (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Single)left >= (System.Single)right;
                }
              }
            }
          }
          break;
          case Node.Kind.EQ: {
            // Equality compares numeric values, not types. Booleans, strings and other objects
            // have no branch, so comparing two Boolean constants ends at the shared exit instead
            // of giving true or false.
            BinaryOp eq = (BinaryOp)n;
            Object left = FoldExpression(eq.left);
            Object right = FoldExpression(eq.right);
            if (left != null && right != null) {
              // An Int32 left matches any numerically equal right, so 1 = 1.0 and 65 = 'A' are
              // both true.
              if (left is global::System.Int32) {
                if (right is global::System.Int32) {
                  return (global::System.Int32)left == (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (global::System.Int32)left == (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (global::System.Int32)left == (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (global::System.Int32)left == (System.Double)right;
                }
                else if (right is System.Char) {
                  return (global::System.Int32)left == (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (global::System.Int32)left == (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  // Both sides are compared as Int64, so -1 = 4294967295u is false.
                  return (global::System.Int32)left == (long)(System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (global::System.Int32)left == (System.Single)right;
                }
              }
              else if (left is System.Int16) {
                // Int16 and Byte are equal whenever their values match, so Int16 255 = Byte 255 is
                // true.
                if (right is global::System.Int32) {
                  return (System.Int16)left == (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Int16)left == (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Int16)left == (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Int16)left == (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Int16)left == (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Int16)left == (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Int16)left == (long)(System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Int16)left == (System.Single)right;
                }
              }
              else if (left is System.Int64) {
                // Int64 4294967295 = UInt32 4294967295u is true, since the UInt32 is widened by
                // value.
                if (right is global::System.Int32) {
                  return (System.Int64)left == (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Int64)left == (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Int64)left == (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Int64)left == (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Int64)left == (long)(System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Int64)left == (long)(System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Int64)left == (long)(System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Int64)left == (System.Single)right;
                }
              }
              else if (left is System.Double) {
                // Double equality is exact. 0.1 = 0.1f is false because the Single widens to about
                // 0.10000000149, and NaN = NaN is false.
                if (right is global::System.Int32) {
                  return (System.Double)left == (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Double)left == (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Double)left == (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Double)left == (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Double)left == (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Double)left == (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Double)left == (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Double)left == (System.Single)right;
                }
              }
              else if (left is System.Char) {
                // A Char equals any number with the same code, so 'A' = 65 is true.
                if (right is global::System.Int32) {
                  return (System.Char)left == (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Char)left == (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (long)(System.Char)left == (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Char)left == (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Char)left == (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Char)left == (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Char)left == (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Char)left == (System.Single)right;
                }
              }
              else if (left is System.Byte) {
                // A Byte equals a Double with the same value, so Byte 1 = 1.0 is true.
                if (right is global::System.Int32) {
                  return (System.Byte)left == (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Byte)left == (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (long)(System.Byte)left == (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Byte)left == (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Byte)left == (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Byte)left == (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Byte)left == (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Byte)left == (System.Single)right;
                }
              }
              else if (left is System.UInt32) {
                // Both sides become Int64, so 4294967295u = -1 is false.
                if (right is global::System.Int32) {
                  return (long)(System.UInt32)left == (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (long)(System.UInt32)left == (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (long)(System.UInt32)left == (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.UInt32)left == (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.UInt32)left == (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.UInt32)left == (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.UInt32)left == (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.UInt32)left == (System.Single)right;
                }
              }
              else if (left is System.Single) {
                // A Single equals a Double only when the widened Single matches exactly. 0.5f =
                // 0.5 is true, while 0.1f = 0.1 is false.
                if (right is global::System.Int32) {
                  return (System.Single)left == (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Single)left == (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Single)left == (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Single)left == (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Single)left == (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Single)left == (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Single)left == (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Single)left == (System.Single)right;
                }
              }
            }
          }
          break;
          case Node.Kind.NE: {
            // Inequality has the same branches as equality with the result negated for every pair.
            // The exception is NaN, where both = and <> involving NaN give false and true
            // respectively.
            BinaryOp ne = (BinaryOp)n;
            Object left = FoldExpression(ne.left);
            Object right = FoldExpression(ne.right);
            if (left != null && right != null) {
              // An Int32 against a Single is converted first, so 16777217 <> 16777216f is false
              // because both become the same Single.
              if (left is global::System.Int32) {
                if (right is global::System.Int32) {
                  return (global::System.Int32)left != (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (global::System.Int32)left != (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (global::System.Int32)left != (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (global::System.Int32)left != (System.Double)right;
                }
                else if (right is System.Char) {
                  return (global::System.Int32)left != (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (global::System.Int32)left != (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (global::System.Int32)left != (long)(System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (global::System.Int32)left != (System.Single)right;
                }
              }
              else if (left is System.Int16) {
                // Int16 1 <> Int64 1 is false, since the values are compared after widening.
                if (right is global::System.Int32) {
                  return (System.Int16)left != (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Int16)left != (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Int16)left != (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Int16)left != (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Int16)left != (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Int16)left != (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Int16)left != (long)(System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Int16)left != (System.Single)right;
                }
              }
              else if (left is System.Int64) {
                // Against a Double the Int64 is converted, so 9007199254740993 <>
                // 9007199254740992.0 is false.
                if (right is global::System.Int32) {
                  return (System.Int64)left != (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Int64)left != (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Int64)left != (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Int64)left != (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Int64)left != (long)(System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Int64)left != (long)(System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Int64)left != (long)(System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Int64)left != (System.Single)right;
                }
              }
              else if (left is System.Double) {
                // NaN <> NaN is true, and a NaN Double is unequal to every right operand.
                if (right is global::System.Int32) {
                  return (System.Double)left != (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Double)left != (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Double)left != (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Double)left != (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Double)left != (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Double)left != (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Double)left != (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Double)left != (System.Single)right;
                }
              }
              else if (left is System.Char) {
                // Chars compare by code, so 'a' <> 'A' is true because 97 differs from 65.
                if (right is global::System.Int32) {
                  return (System.Char)left != (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Char)left != (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (long)(System.Char)left != (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Char)left != (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Char)left != (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Char)left != (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Char)left != (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Char)left != (System.Single)right;
                }
              }
              else if (left is System.Byte) {
                // A Byte compares by value, so Byte 10 <> Char with code 10 is false.
                if (right is global::System.Int32) {
                  return (System.Byte)left != (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Byte)left != (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (long)(System.Byte)left != (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Byte)left != (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Byte)left != (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Byte)left != (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Byte)left != (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Byte)left != (System.Single)right;
                }
              }
              else if (left is System.UInt32) {
                // Widening to Int64 keeps the sign, so 4294967295u <> -1 is true.
                if (right is global::System.Int32) {
                  return (long)(System.UInt32)left != (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (long)(System.UInt32)left != (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (long)(System.UInt32)left != (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.UInt32)left != (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.UInt32)left != (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.UInt32)left != (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.UInt32)left != (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.UInt32)left != (System.Single)right;
                }
              }
              else if (left is System.Single) {
                // A Single against a Double is widened first, so 0.1f <> 0.1 is true.
                if (right is global::System.Int32) {
                  return (System.Single)left != (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Single)left != (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Single)left != (System.Int64)right;
                }
                else if (right is System.Double) {
                  return (System.Single)left != (System.Double)right;
                }
                else if (right is System.Char) {
                  return (System.Single)left != (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Single)left != (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Single)left != (System.UInt32)right;
                }
                else if (right is System.Single) {
                  return (System.Single)left != (System.Single)right;
                }
              }
            }
          }
          break;
          case Node.Kind.Xor: {
            // Xor folds only integer pairs drawn from six types: Int32, Int16, Int64, Char, Byte
            // and UInt32, which makes 36 pairs. Floating operands and Booleans find no branch, so
            // a Boolean True xor False ends at the shared exit.
            BinaryOp xor = (BinaryOp)n;
            Object left = FoldExpression(xor.left);
            Object right = FoldExpression(xor.right);
            if (left != null && right != null) {
              if (left is global::System.Int32) {
                // Int32 xor Int32 stays 32-bit, so 5 xor 3 gives 6. Against Int64 or UInt32 the
                // Int32 is sign-extended to 64 bits, so -1 xor 0u gives the Int64 -1.
                if (right is global::System.Int32) {
                  return (global::System.Int32)left ^ (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (global::System.Int32)left ^ (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (global::System.Int32)left ^ (System.Int64)right;
                }
                else if (right is System.Char) {
                  return (global::System.Int32)left ^ (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (global::System.Int32)left ^ (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (global::System.Int32)left ^ (System.UInt32)right;
                }
              }
              else if (left is System.Int16) {
                // An Int16 is sign-extended to Int32 first, so Int16 -1 xor Byte 255 gives -256.
                if (right is global::System.Int32) {
                  return (System.Int16)left ^ (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Int16)left ^ (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Int16)left ^ (System.Int64)right;
                }
                else if (right is System.Char) {
                  return (System.Int16)left ^ (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Int16)left ^ (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Int16)left ^ (System.UInt32)right;
                }
              }
              else if (left is System.Int64) {
                // Int64 xor any smaller integer widens that integer to 64 bits, sign-extending
                // Int32 and Int16, so the result is an Int64.
                if (right is global::System.Int32) {
                  return (System.Int64)left ^ (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Int64)left ^ (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Int64)left ^ (System.Int64)right;
                }
                else if (right is System.Char) {
                  return (System.Int64)left ^ (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Int64)left ^ (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Int64)left ^ (System.UInt32)right;
                }
              }
              else if (left is System.Char) {
                // A Char is combined by its code and the result is an Int32, so 'a' xor 32 gives
                // 65.
                if (right is global::System.Int32) {
                  return (System.Char)left ^ (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Char)left ^ (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Char)left ^ (System.Int64)right;
                }
                else if (right is System.Char) {
                  return (System.Char)left ^ (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Char)left ^ (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Char)left ^ (System.UInt32)right;
                }
              }
              else if (left is System.Byte) {
                // Byte xor Byte gives an Int32 between 0 and 255.
                if (right is global::System.Int32) {
                  return (System.Byte)left ^ (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.Byte)left ^ (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.Byte)left ^ (System.Int64)right;
                }
                else if (right is System.Char) {
                  return (System.Byte)left ^ (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.Byte)left ^ (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.Byte)left ^ (System.UInt32)right;
                }
              }
              else if (left is System.UInt32) {
                // UInt32 xor an Int32 or Int16 is computed in Int64, so 4294967295u xor -1 gives
                // -4294967296. UInt32 xor UInt32 stays unsigned.
                if (right is global::System.Int32) {
                  return (System.UInt32)left ^ (global::System.Int32)right;
                }
                else if (right is System.Int16) {
                  return (System.UInt32)left ^ (System.Int16)right;
                }
                else if (right is System.Int64) {
                  return (System.UInt32)left ^ (System.Int64)right;
                }
                else if (right is System.Char) {
                  return (System.UInt32)left ^ (System.Char)right;
                }
                else if (right is System.Byte) {
                  return (System.UInt32)left ^ (System.Byte)right;
                }
                else if (right is System.UInt32) {
                  return (System.UInt32)left ^ (System.UInt32)right;
                }
              }
            }
          }
          break;
          case Node.Kind.PositiveOf: {
            // Unary plus returns the folded operand from the left slot as is, without checking its
            // type, and returns null if that operand failed.
            BinaryOp op = (BinaryOp)n;
            return FoldExpression(op.left);
          }
          case Node.Kind.NegativeOf: {
            // Negation handles Int32, Int16, Int64, Double and Single only. Char, Byte, UInt32,
            // Boolean and a null operand have no branch and end at the shared exit.
            BinaryOp op = (BinaryOp)n;
            Object leftOp = FoldExpression(op.left);
            if (leftOp is global::System.Int32) {
              // In the default unchecked context, negating the Int32 -2147483648 gives -2147483648
              // again.
              return - (global::System.Int32)leftOp;
            }
            else if (leftOp is System.Int16) {
              // The Int16 is promoted first, so negating Int16 -32768 gives the Int32 32768.
              return - (System.Int16)leftOp;
            }
            else if (leftOp is System.Int64) {
              return - (System.Int64)leftOp;
            }
            else if (leftOp is System.Double) {
              return - (System.Double)leftOp;
            }
            else if (leftOp is System.Single) {
              return - (System.Single)leftOp;
            }
          }
          break;
          case Node.Kind.Not: {
            // Not folds only a Boolean operand. An integer operand has no branch, so a bitwise not
            // of a number ends at the shared exit.
            BinaryOp lNot = (BinaryOp)n;
            Object leftOp = FoldExpression(lNot.left);
            if (leftOp is global::System.Boolean) {
              return ! (global::System.Boolean)leftOp;
            }
          }
          break;
          case Node.Kind.And:
          // And and Or share one case and are told apart by n.kind. Both operands must fold to
          // Booleans; integer operands end at the shared exit.
          case Node.Kind.Or: {
            BinaryOp lAndOR = (BinaryOp)n;
            Object left = FoldExpression(lAndOR.left);
            // The right side is folded only when the left gave a Boolean and valid is still true.
            // Because valid covers the whole tree, a failure anywhere earlier also stops here, not
            // just one on the left.
            if (valid && left is global::System.Boolean) {
              // When the left is False the right is still folded and must be a Boolean for And to
              // give False.
              Object right = FoldExpression(lAndOR.right);
              if (right is global::System.Boolean) {
                if (n.kind == Node.Kind.And) {
                  // Both values are already folded here, so && and || only combine them; no
                  // operand evaluation is skipped by short-circuiting.
                  return (global::System.Boolean)left && (global::System.Boolean)right;
                }
                else {
                  return (global::System.Boolean)left || (global::System.Boolean)right;
                }
              }
            }
          }
          break;
          case Node.Kind.Paren: {
            // Parentheses add nothing to the value. The inner expression in the left slot is
            // folded and returned as is, including null on failure.
            BinaryOp parent = (BinaryOp)n;
            return FoldExpression(parent.left);
          }
          case Node.Kind.Colon: {
            // When the left side names a field, the right side is folded and its result stored in
            // that field symbol's Value. That write outlives this node.
            BinaryOp colon = (BinaryOp)n;
            if (colon.left != null && colon.left.symbol != null && colon.left.symbol.Kind == SymKind.SY_FIELD) {
              Object res = FoldExpression(colon.right);
              // Because valid is shared, a failure anywhere earlier in the tree also skips the
              // store, even if res folded correctly. When the store is skipped, Value keeps
              // whatever it held before.
              if (valid) {
                Symbol sym = colon.left.symbol;
                sym.Value = res;
              }
            }
          }
          // The Colon case returns the Colon node itself, not the folded value, and does so even
          // when the left is not a field or the right failed. For this kind value is therefore a
          // Node, and valid stays true unless a child cleared it.
          return n;
        }
      }
      // This shared exit is reached by every break, by any kind without a case and by a null node.
      // It clears valid for the whole constant and returns null to the caller, which is either a
      // parent case or the constructor.
      this.valid = false;
      return null;
    }
    /// <summary>
    /// Lets a visitor reach the wrapped expression after whatever the base class visits. A null
    /// node is skipped instead of being passed to the visitor, and the folded value is never
    /// visited.
    /// </summary>
    internal override void VisitChildren(Node.Visitor visitor) {
      base.VisitChildren(visitor);
      if (node != null) {
        visitor(node);
      }
    }
  
  
  }

}
