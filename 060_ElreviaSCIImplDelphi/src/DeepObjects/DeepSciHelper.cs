/*
 * Static helpers that walk the SCI ownership chain upward from statements and code blocks, and
 * translate a Delphi node's kind, as reported by an INodeHelper, into an SciExpressionKind. The
 * ownership walkers treat a code block as sitting between a statement and the statement that owns
 * it, so a statement in a block inside another statement finds that outer statement.
 */
using com.elrevia.tg;
using com.elrevia.tg.sci;

using Elrevia.SCI;
using Elrevia.SCI.Impl.Common;
using Elrevia.SCI.Impl.Common.Source;
using Elrevia.SCI.Impl.JSciEnum;
using Elrevia.SCI.Impl.Delphi;
using Elrevia.SCI.Impl.Delphi.DeepObjects;
using Elrevia.SCI.Impl.Delphi.DeepObjects.Visitors;
using Elrevia.Studio.Delphi.STAPI;
using Elrevia.Delphi;

namespace Elrevia.SCI.Impl.Delphi.DeepObjects
{
    /// <summary>
    /// Utility class for various facilities
    /// </summary>
    internal class DeepSciHelper
    {
        /// <summary>
        /// returns owner statement, if any
        /// </summary>
        public static SciStatement GetOwnerStatement( SciStatement s )
        {
            // Three owner shapes are handled: a direct statement owner, a code block whose own
            // owner is a statement, and anything else, which gives null. A code block owned by
            // something other than a statement ends the search.
            if( s.Owner == null )
				return null;

            if( s.Owner is SciStatement )
				return s.Owner as SciStatement;

            if( s.Owner is SciCodeBlock )
            {
                SciObject codeBlockOwner = (s.Owner as SciCodeBlock).Owner;

                if( !(codeBlockOwner is SciStatement) )
                    return null;

                return codeBlockOwner as SciStatement;                
            }
            
			return null;
		}

        /// <summary>
        /// returns owner code block, if any
        /// </summary>
        public static SciCodeBlock GetOwnerCodeBlock( SciStatement s)
        {               
            // Recurses through statement owners until an owner is a code block, returning the
            // nearest enclosing block.
            if( s.Owner is SciCodeBlock )
                return s.Owner as SciCodeBlock;

            return GetOwnerCodeBlock( s.Owner as SciStatement );        
        }

        /// <summary>
        /// Finds the block enclosing this block by skipping the statement that owns it and resuming
        /// the statement walk from there; a block with no owner, or one owned by a non-statement,
        /// gives null.
        /// </summary>
        public static SciCodeBlock GetOwnerCodeBlock( SciCodeBlock codeBlock )
        {
            if( codeBlock.Owner == null )
                return null;

            if( codeBlock.Owner is SciStatement )
                return GetOwnerCodeBlock( codeBlock.Owner as SciStatement );

            return null;
        }

        /// <summary>
        /// Returns SCI kind for given delphi node
        /// </summary>
        public static SciExpressionKind SciExpressionKindFromNode( INodeHelper nodeHelper, IDelphiNode node )
        {
            // A missing helper or node gives 0, the same value returned for node kinds that have
            // no mapping.
            if( nodeHelper == null )
                return 0;

            if( node == null )
                return 0;

            DelphiNodeKind nodeKind = nodeHelper.GetNodeKind( node );
            // Maps the numeric node kind onto a numeric expression kind; two node kinds share one
            // target, and any kind not listed falls through to 0.
            switch( (int)nodeKind )
            {
            case 25:
            case 27:
                return (SciExpressionKind)66;
            case 1:
                return (SciExpressionKind)1;
            case 2:
                return (SciExpressionKind)47;
            case 3:
                return (SciExpressionKind)48;
            case 4:
                return (SciExpressionKind)27;
            case 5:
                return (SciExpressionKind)18;
            case 6:
                return (SciExpressionKind)42;
            case 7:
                return (SciExpressionKind)43;
            case 8:
                return (SciExpressionKind)45;
            case 9:
                return (SciExpressionKind)44;
            case 10:
                return (SciExpressionKind)92;
            case 11:
                return (SciExpressionKind)46;
            case 12:
                return (SciExpressionKind)34;
            case 13:
                return (SciExpressionKind)35;
            case 14:
                return (SciExpressionKind)37;
            case 15:
                return (SciExpressionKind)36;
            case 16:
                return (SciExpressionKind)32;
            case 17:
                return (SciExpressionKind)33;
            case 18:
                return (SciExpressionKind)25;
            case 19:
                return (SciExpressionKind)24;
            case 20:
                return (SciExpressionKind)26;
            case 21:
                return (SciExpressionKind)107;
            case 22:
                return (SciExpressionKind)39;
            case 23:
                return (SciExpressionKind)40;
            case 24:
                return (SciExpressionKind)38;
            case 26:
                return (SciExpressionKind)23;
            case 28:
                return (SciExpressionKind)19;
            default:
                break;
            }

            return 0;
        }
    }
}
