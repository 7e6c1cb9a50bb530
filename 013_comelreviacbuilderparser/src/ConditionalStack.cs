/*
 * Tracks nested conditionals as a stack of entries, one per handleIf. handleElif and handleElse
 * replace the top entry and handleEndif pops it, and a region is active only when every entry is
 * on. A caller sets a cursor with setCursor, then feeds directive tokens in source order. Each
 * token at or before the cursor recomputes whether the cursor lies in ignored code, which
 * isIgnoring reads back. A second stack saves, per nesting level, whether later branches get
 * marked collapsible.
 */
namespace com.elrevia.cbuilder.parser
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.util;

	[ComVisible(false), JavaFlags(0x20)]
	public class ConditionalStack
	{
        [JavaFlags(0)]
        public ConditionalStack()
        {
            stack = new java.util.Stack();
            collapsibleStack = new java.util.Stack();
            blocksAreCollapsible = false;
        }

        /// <summary>
        /// Moves the top entry on: on becomes done because a branch was already taken, off takes
        /// the new condition, and done stays done. Returns false when no level is open. A literal
        /// false condition marks the new entry collapsible, while a literal true one marks the
        /// later branches at this level collapsible instead.
        /// </summary>
        [JavaFlags(0)]
        public virtual bool handleElif(bool condition, Token tok)
		{
			ConditionalStack _this = this;
			ConditionalStackEntry cse
				= peek();
            if (tok.beginLine < line || (tok.beginLine == line && tok.beginColumn <= col))
                insite_ignore = !isOn();
			if(cse == null)
				return false;
			ConditionalStackEntry newEntry = null;
			
			if (cse.isOn())
			{
                newEntry = ConditionalStackEntry.newDoneStackEntry(tok);
				_this.popPush(newEntry);
			}
			else if (cse.isOff())
			{
                newEntry = ConditionalStackEntry.newConditionStackEntry(condition, tok);
			    _this.popPush(newEntry);
			}
            else if (cse.isDone())
            {
                newEntry = ConditionalStackEntry.newDoneStackEntry(tok);
                _this.popPush(newEntry);
            }
            if (newEntry != null)
            {
                if (this.blocksAreCollapsible)
                    newEntry.makeCollapsible(true);
                else if (!condition && newEntry.hasLiteralExpression())
                    newEntry.makeCollapsible(true);
                else if (condition && newEntry.hasLiteralExpression())
                    this.blocksAreCollapsible = true;
            }
			return true;
		}

		/// <summary>
		/// Replaces the top entry in place and keeps the depth unchanged, so callers must first
		/// check that the stack is not empty.
		/// </summary>
		private void  popPush(ConditionalStackEntry entry)
		{
			stack.pop();
            stack.push(entry);
		}

		/// <summary>
		/// Restores the collapsible flag that the matching handleIf saved, or false when none is
		/// saved, before popping. An unmatched call returns false and clears insite_ignore if the
		/// token is at or before the cursor.
		/// </summary>
		[JavaFlags(0)]
        public virtual bool handleEndif(Token tok)
        {
            if (!collapsibleStack.isEmpty())
            {
                java.lang.Boolean COLLAPSIBLE = (java.lang.Boolean)collapsibleStack.pop();
                blocksAreCollapsible = COLLAPSIBLE.booleanValue();
            }
            else
                blocksAreCollapsible = false;
            if (stack.isEmpty())
            {
                if (tok.beginLine < line || (tok.beginLine == line && tok.beginColumn <= col))
                    insite_ignore = false;
                return false;
            }

            stack.pop();

            if (tok.beginLine < line || (tok.beginLine == line && tok.beginColumn <= col))
                insite_ignore = !isOn();

            return true;
        }
        [JavaFlags(4227076)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual System.Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [JavaFlags(4227073)]
        public override String ToString()
        {
            return ObjectImpl.jloToString(this);
        }
        /// <summary>
        /// Flips on to off and off to on, so after handleIf(true) the else entry is off. A done
        /// level stays done, so no later branch becomes active. The new entry is collapsible only
        /// when blocksAreCollapsible is set.
        /// </summary>
        [JavaFlags(0)]
        public virtual bool handleElse(Token tok)
        {
            ConditionalStack _this = this;
            ConditionalStackEntry cse
                = peek();
            if (tok.beginLine < line || (tok.beginLine == line && tok.beginColumn <= col))
                insite_ignore = !isOn();
            if (cse == null)
                return false;
            ConditionalStackEntry newEntry = null;

            if (cse.isOn())
            {
                newEntry = ConditionalStackEntry.newConditionStackEntry(false, tok);
                _this.popPush(newEntry);
            }
            else if (cse.isOff())
            {
                newEntry = ConditionalStackEntry.newConditionStackEntry(true, tok);
                _this.popPush(newEntry);
            }
            else if (cse.isDone())
            {
                newEntry = ConditionalStackEntry.newDoneStackEntry(tok);
                _this.popPush(newEntry);
            }
            if (newEntry != null)
            {
                if (this.blocksAreCollapsible)
                    newEntry.makeCollapsible(true);
            }
            
            return true;
        }
        public virtual bool isIgnoring()
        {
            return (this.insite_ignore);
        }
        /// <summary>
        /// Resets insite_ignore, so call this before feeding directives; only tokens at or before
        /// this line and column change the result.
        /// </summary>
        public virtual void setCursor(int aLine, int aCol)
        {
            this.line = aLine;
            this.col = aCol;
            this.insite_ignore = false;
        }
        [JavaFlags(0)]
        public virtual ConditionalStackEntry peek()
        {
            if (!stack.isEmpty())
                return (ConditionalStackEntry)stack.peek();
            return null;
        }

        /// <summary>
        /// True only if all nested entries are on; an empty stack counts as on.
        /// </summary>
        [JavaFlags(0)]
        public virtual bool isOn()
        {
            for (int i = 0; i < stack.size(); i++)
            {
                ConditionalStackEntry cse
                = (ConditionalStackEntry)stack.elementAt(i);
                if (!cse.isOn())
                    return false;
            }
            return true;
        }
        private java.util.Stack stack;
        private java.util.Stack collapsibleStack;
        private bool blocksAreCollapsible;
        private bool insite_ignore;
        private int line;
        private int col;
        [JavaFlags(0)]
        public virtual bool handleIf(bool condition, Token tok)
        {
            ConditionalStackEntry cse
                = ConditionalStackEntry.newConditionStackEntry(condition, tok);
            // Saves the outer level's collapsible flag so handleEndif can restore it, then starts
            // this level at false. A false condition with a literal expression such as 0 gives a
            // collapsible off entry. A true one with 1 leaves the entry not collapsible but sets
            // the flag for the following handleElif and handleElse entries.
            this.collapsibleStack.push(new java.lang.Boolean(this.blocksAreCollapsible));
            this.blocksAreCollapsible = false;
            cse.makeCollapsible(condition == false && cse.hasLiteralExpression());
            if ((condition == true && cse.hasLiteralExpression()))
                this.blocksAreCollapsible = true;
            stack.push(cse);
            if (tok.beginLine < this.line || (tok.beginLine == this.line && tok.beginColumn <= this.col))
                insite_ignore = !isOn();
            return true;
        }
	}
}
