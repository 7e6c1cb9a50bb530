/*
 * Builds a display name for an expression node by recursing on its kind. Identifiers give their
 * name, member access joins both sides with a dot, and indexing puts the right side in brackets.
 * Dereference appends a star, and type references use the symbol table's type name.
 */
using System;
using Elrevia.Globalization;

namespace Elrevia.CSharp.SCI
{
	// This class contains some auxilliary methods for mostly handling of names

	internal class AstUtil
	{
		// Return the "fully qualified" name of a node.
		
		internal static string NameOf(Node node)
		{
			// A null sub-node adds nothing to the name, so a Dot node whose right side is null
			// yields "a.".
			if (node==null)
			{
				return "";
			}
			switch (node.kind)
			{
				case Node.Kind.Unresolved:
					return ((Unresolved) node).name;
				case Node.Kind.Dot:
				{
					BinaryOp op = (BinaryOp)node;
					return NameOf(op.left) + "." + NameOf(op.right);
				}
				case Node.Kind.Index:
				{
					BinaryOp op = (BinaryOp)node;
					return NameOf(op.left) + "[" + NameOf(op.right) + "]";
				}
				case Node.Kind.Deref:
				{
					BinaryOp op = (BinaryOp)node;
					// Only the left operand is used, so p dereferenced gives "p*".
					return NameOf(op.left) + "*";
				}
				case Node.Kind.This:
					return "this";
				case Node.Kind.Base:
					return "base";
				case Node.Kind.Type:
				{
					TypeRef typeRef = (TypeRef) node;
					return SymbolsInfo.typeName(typeRef.type);
				}
				case Node.Kind.Error:
					return "<error>";
			}
			// Any other kind is reported, but an empty string is still returned so callers always
			// get a string.
			Messages.InternalError();
			return "";
		}
	}
}
