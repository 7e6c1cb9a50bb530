/*
 * Node classes for break, continue and pointer-type references, plus GetInsertSpots, which fills
 * two eight-slot arrays with positions from a type node.
 */
namespace Elrevia.Delphi
{
    using System.CodeDom;

    internal class Break : Statement
    {
        internal Break() : base(Kind.Break)
        {
        }
    }

    internal class Continue : Statement
    {
        internal Continue() : base(Kind.Continue)
        {
        }
    }

    internal class NodeHelper
    {
        /// <summary>
        /// Slots are indexed by each section's a; the first section per slot wins, or the last with
        /// preferBottomSpots. Zero means unset, so slot 0 falls back to c - 1. Interface types skip
        /// sections.
        /// </summary>
        public static void GetInsertSpots(out int[] fieldInserts, out int[] procInserts, AggregateNode typeNode, bool preferBottomSpots)
        {
            fieldInserts = new int[8];
            procInserts = new int[8];
            int insertPos = typeNode.c - 1;
            if ((typeNode.ih != null) && (typeNode.hk != Node.Kind.Interface))
            {
                foreach (ClassSectionNode node in typeNode.ih)
                {
                    if ((fieldInserts[(int) node.a] == 0) || preferBottomSpots)
                    {
                        fieldInserts[(int) node.a] = node.id;
                        procInserts[(int) node.a] = node.b;
                    }
                }
                if (preferBottomSpots)
                {
                    insertPos = typeNode.ih.c;
                    fieldInserts[0] = insertPos;
                    procInserts[0] = insertPos;
                }
            }
            if (fieldInserts[0] == 0)
            {
                fieldInserts[0] = insertPos;
                procInserts[0] = insertPos;
            }
        }
    }

    internal class PointerTypeRef : Node
    {
        internal Node Target;

        internal PointerTypeRef(Node targetType) : base(Kind.PointerType)
        {
            this.Target = targetType;
        }
    }
}
