/*
 * Finds where text can be pasted before a program's main block, which may carry attributes; any
 * other compound statement just reports its own start.
 */
using System;

using Elrevia.Delphi;

namespace Elrevia.SCI.Impl.Delphi
{
	internal static class CompoundStatement_Helper
	{
		public static int PasteBeforeLocation(CompoundStatement thiss)
		{
			ProgramCompountStatement pcs;
			if ((pcs = thiss as ProgramCompountStatement) != null) {
				// A single non-list attribute node moves the paste point to its start; a list is
				// scanned for AsmCompound entries, following their attribute chains rightwards.
				if (pcs.attributes != null) {
					if (pcs.attributes.kind != Node.Kind.List) {
						return pcs.attributes.startLoc;
					}
					foreach (Node n in (NodeList)pcs.attributes) {
						if (n == null)
							continue;
						if (n.kind != Node.Kind.AsmCompound)
							continue;
						Node an = ((BinaryOp)n).right;
						while (an.kind == Node.Kind.Attribute) {
							an = ((BinaryOp)(an)).right;
						}
						if ((an.kind == Node.Kind.Attribute) && (((Elrevia.Delphi.Attribute)(an)).target != AttributeKind.Assembly)) {
							return n.startLoc;
						}
					}
				}
				return pcs.startLoc;
			}
			return thiss.startLoc;
		}
	}
}
