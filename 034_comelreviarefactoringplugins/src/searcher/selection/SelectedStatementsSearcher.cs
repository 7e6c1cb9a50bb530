/*
 * Finds the statements that a text selection covers, and records the class, member, routine and
 * code block around them. search finds the class through EditorSearcher and walks it with the
 * nested Visitor. The Visitor ends the walk by throwing a StopException that carries either the
 * selected statements or an error message, and search turns a message into an
 * XBadSelectionException. advanced_search instead climbs outward through scopes from the object at
 * the selection start, and widens the selection to whole statements. One of the two searches must
 * run before the getters; until then they return null, and getObjects returns an empty list.
 */
namespace com.elrevia.refactoring.plugins.searcher.selection
{
	using com.elrevia.refactoring.plugins.util.sci;
	using com.elrevia.refactoring.plugins.util.sci.collections;
	using com.elrevia.refactoring.service;
	using com.elrevia.refactoring.plugins.searcher.editor;
	using com.elrevia.tg.sci;
	using com.elrevia.tg.sci.enums;
	using System;
	
	public class SelectedStatementsSearcher
	{
		private SciElement containingElement;
		private SciClass containingClass;
		/// <summary>
		/// Starts empty; search replaces it with the visitor's list, while advanced_search appends
		/// to it.
		/// </summary>
		private SciObjectList selectedObjects;
		
		private SciCodeBlock containingBlock;
		private SciRoutine containingRoutine;
		
		/// <summary>
		/// Only advanced_search assigns these, first to the raw selection and then to the bounds of
		/// the first and last selected statements; search leaves them unchanged.
		/// </summary>
		private int selectionStart;
		private int selectionEnd;
		
		public SelectedStatementsSearcher()
		{
			this.selectedObjects = new SciObjectList();
		}
		
		/// <summary>
		/// Resolves the selection by walking scopes instead of visiting the class, and reports
		/// every failure as an XBadSelectionException.
		/// </summary>
		public virtual void  advanced_search(SciFile file, int selStart, int selEnd)
		{
			this.selectionStart = selStart;
			this.selectionEnd = selEnd;
			if (file == null)
			{
				throw new XBadSelectionException(this, com.elrevia.refactoring.service.I18n.getInstance().loadString("SelectedStatementsSearcher.NonProjectFile"));
			}
			SciObject obj = file.getObjectAtPosition(selStart);
			if (obj == null)
			{
				throw new XBadSelectionException(this);
			}
			SciScope scope;
			if (obj is SciScope)
			{
				scope = (SciScope) obj;
			}
			else
			{
				scope = obj.getContainingScope();
			}
			// The object at the selection start must sit directly in a code block or statement,
			// otherwise the selection does not begin inside a body.
			if (!(scope is SciCodeBlock) && !(scope is SciStatement))
			{
				throw new XBadSelectionException(this);
			}
			// Climbs outward until it reaches a block or statement that ends at or after selEnd.
			// Example: a selection 40..90 that starts in a statement ending at 60, inside a block
			// ending at 120, stops at that block.
			for (; (scope is SciCodeBlock || scope is SciStatement) && scope.getPositions().getEndOffset() < selEnd; scope = scope.getContainingScope())
			{
			}
			// Leaving the chain of blocks and statements means no enclosing body covers selEnd, so
			// the selection crosses a block.
			if (!(scope is SciCodeBlock) && !(scope is SciStatement))
			{
				throw new XBadSelectionException(this, com.elrevia.refactoring.service.I18n.getInstance().loadString("SelectedStatementsSearcher.crossBlock"));
			}
			// Moves up to the nearest code block, because statements are collected from a block.
			for (; !(scope is SciCodeBlock); scope = scope.getContainingScope())
				
			{
			}
			SciCodeBlock block;
			block = (SciCodeBlock) scope;
			// Follows block owners outward until one is a SciElement, so a block owned by a nested
			// statement resolves to the element that owns the outer body.
			obj = block.getOwner();
			SciObject parent;
			for (; !(obj is SciElement); obj = parent)
			{
				scope = scope.getContainingScope();
				parent = scope is SciCodeBlock?((SciCodeBlock) scope).getOwner():null;
			}
			this.containingElement = (SciElement) obj;
			this.containingRoutine = this.containingElement is SciRoutine?(SciRoutine) this.containingElement:null;
			this.containingBlock = block;
			scope = block;
			// Climbs to the enclosing SciClass; a SciClassPart ends the climb early with its
			// corresponding class.
			while (!(scope is SciClass))
			{
				if (scope is SciClassPart)
				{
					scope = ((SciClassPart) scope).getCorrespondingClass();
					break;
				}
				scope = scope.getContainingScope();
			}
			this.containingClass = (SciClass) scope;
			SciStatement sciStatement;
			SciStatementEnumeration stt = block.statements();
			while (stt.hasMoreElements())
			{
				sciStatement = stt.nextSciStatement();
				SciTextPositions pos = sciStatement.getPositions();
				// Skips statements lying wholly before or after the selection; touching a boundary
				// counts as overlap, so a statement ending exactly at selStart is kept.
				if (pos.getStartOffset() > selEnd || pos.getEndOffset() < selStart)
				{
					continue;
				}
				switch (sciStatement.getKind())
				{
					
					// Takes the then branch if it covers the whole selection, else the else
					// branch, else the if statement itself.
					case SciStatementKind.IF: 
						SciIfStatement ifStmt = (SciIfStatement) sciStatement;
						sciStatement = ifStmt.getThenStatement();
						if (!advanced_checkStatement(sciStatement, selStart, selEnd))
						{
							sciStatement = ifStmt.getElseStatement();
							if (!advanced_checkStatement(sciStatement, selStart, selEnd))
							{
								sciStatement = ifStmt;
							}
						}
						break;
					
					// For case and default statements the block's owner statement is taken instead.
					case SciStatementKind.CASE: 
					case SciStatementKind.DEFAULT: 
						sciStatement = (SciStatement) block.getOwner();
						break;
					}
				this.selectedObjects.add(sciStatement);
			}
			// When no statement of the block overlaps the selection, the statement owning the
			// block stands for it.
			if (this.selectedObjects.isEmpty() && block.getOwner() is SciStatement)
			{
				this.selectedObjects.add(block.getOwner());
			}
			if (!this.selectedObjects.isEmpty())
			{
				// Widens the selection to whole statements, e.g. a selection 15..40 over
				// statements 10..20 and 25..45 becomes 10..45.
				this.selectionStart = this.selectedObjects.get(0).getPositions().getStartOffset();
				this.selectionEnd = this.selectedObjects.get(this.selectedObjects.size() - 1).getPositions().getEndOffset();
			}
			else
			{
				throw new XBadSelectionException(this, com.elrevia.refactoring.service.I18n.getInstance().loadString("SelectedStatementsSearcher.NoStatesments"));
			}
		}
		
		/// <summary>
		/// True only when candidate is non-null and its offsets cover selStart..selEnd inclusively,
		/// e.g. 5..60 covers 10..50 but 12..60 does not.
		/// </summary>
		private bool advanced_checkStatement(SciObject candidate, int selStart, int selEnd)
		{
			if (candidate != null)
			{
				SciTextPositions pos = candidate.getPositions();
				if ((pos.getStartOffset() > selStart || pos.getEndOffset() < selEnd))
				{
					return false;
				}
				else
				{
					return true;
				}
			}
			else
			{
				return false;
			}
		}
		
		/// <summary>
		/// An empty selection or a null file is rejected before any class lookup.
		/// </summary>
		public virtual void  search(SciFile file, int selStart, int selEnd)
		{
			if (selStart == selEnd)
			{
				throw new XBadSelectionException(this, com.elrevia.refactoring.service.I18n.getInstance().loadString("SelectedStatementsSearcher.EmptySelection"));
			}
			if (file == null)
			{
				throw new XBadSelectionException(this, com.elrevia.refactoring.service.I18n.getInstance().loadString("SelectedStatementsSearcher.NonProjectFile"));
			}
			this.containingClass = EditorSearcher.getInstance().findClass(file, selStart, selEnd);
			if (this.containingClass == null)
			{
				throw new XBadSelectionException(this);
			}
			// The visitor gives no normal result; each outcome arrives as the cargo of a
			// StopException.
			Visitor visitor = new Visitor(this, selStart, selEnd);
			try
			{
				visitor.processClass(this.containingClass);
			}
			catch (SequentialVisitor.StopException sex)
				
			{
				// A list cargo becomes the selection, with comments in the range added by
				// CommentProcessor, and the visitor's last element, block and routine become the
				// containing ones. A string cargo is an error message. A StopException without
				// cargo leaves the list unchanged.
				Object cargo = sex.getCargo();
				if (cargo is SciObjectList)
				{
					this.selectedObjects = (SciObjectList) cargo;
					selectedObjects = CommentProcessor.addComments(selectedObjects, file, selStart, selEnd);
					this.containingElement = visitor.lastProcessedElement;
					this.containingBlock = visitor.lastProcessedCodeBlock;
					this.containingRoutine = visitor.lastProcessedRoutine;
				}
				else if (cargo is System.String)
				{
					throw new XBadSelectionException(this, (System.String) cargo);
				}
			}
			// Also reached when the visitor finished without stopping.
			if (this.selectedObjects.isEmpty())
			{
				throw new XBadSelectionException(this, com.elrevia.refactoring.service.I18n.getInstance().loadString("SelectedStatementsSearcher.NoStatesments"));
			}
		}
		
		public virtual SciClass getContainingClass()
		{
			return this.containingClass;
		}
		
		public virtual SciElement getContainingElement()
		{
			return this.containingElement;
		}
		
		public virtual SciRoutine getContainingRoutine()
		{
			return this.containingRoutine;
		}
		
		public virtual SciObjectList getObjects()
		{
			return this.selectedObjects;
		}
		
		public virtual SciCodeBlock getContainingBlock()
		{
			return this.containingBlock;
		}
		
		public virtual int getSelectionStart()
		{
			return this.selectionStart;
		}
		
		public virtual int getSelectionEnd()
		{
			return this.selectionEnd;
		}

        /// <summary>
        /// Scans code blocks for statements inside the selection, and aborts the class walk with a
        /// StopException once it has a result or an error.
        /// </summary>
        class Visitor : SequentialVisitor
        {
            int firstSelectedOffset;
            int lastSelectedOffset;

            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private SelectedStatementsSearcher enclosingInstance;

            public Visitor(SelectedStatementsSearcher enclosingInstance, int selStart, int selEnd)
            {
                this.enclosingInstance = enclosingInstance;
                firstSelectedOffset = selStart;
                lastSelectedOffset = selEnd;
            }

            /// <summary>
            /// Updated on entering each operation, initializer or accessor, so when a StopException
            /// is thrown they describe the routine whose body was being scanned.
            /// </summary>
            public SciElement lastProcessedElement = null;
            public SciCodeBlock lastProcessedCodeBlock = null;
            public SciRoutine lastProcessedRoutine = null;

            public override void processCodeBlock(SciCodeBlock cb)
            {
                if (cb == null)
                {
                    return ;
                }
                int cbStart = getStart(cb);
                int cbEnd = getEnd(cb);
                // A block boundary strictly inside the selection means the selection spans part of
                // a block, e.g. block 100..200 with selection 150..250 fails on its end.
                if (firstSelectedOffset < cbStart && cbStart < lastSelectedOffset)
                {
                    throw new StopException(com.elrevia.refactoring.service.I18n.getInstance().loadString("SelectedStatementsSearcher.crossBlock"));
                }
                if (firstSelectedOffset < cbEnd && cbEnd < lastSelectedOffset)
                {
                    throw new StopException(com.elrevia.refactoring.service.I18n.getInstance().loadString("SelectedStatementsSearcher.crossBlock"));
                }
                // Blocks that start after the selection cannot hold it; given the checks above, a
                // block ending before the selection end lies wholly before the selection.
                if (lastSelectedOffset < cbStart)
                {
                    return ;
                }
                if (cbEnd < lastSelectedOffset)
                {
                    return ;
                }
                SciObjectList result = null;
                SciObjectEnumeration smtSct = cb.objects();
                while (smtSct.hasMoreElements())
                {
                    SciObject statement = smtSct.nextSciObject();
                    int stmtStart = getStart(statement);
                    int stmtEnd = getEnd(statement);
                    if (stmtEnd < firstSelectedOffset)
                    {
                        continue;
                    }
                    // The first statement starting after the selection end stops the scan, with
                    // the collected statements or an empty StopException.
                    if (stmtStart > lastSelectedOffset)
                    {
                        if (result == null)
                        {
                            throw new StopException();
                        }
                        else
                        {
                            throw new StopException(result);
                        }
                    }
                    // A statement that only partly overlaps the selection, at either end, is an
                    // error.
                    if (firstSelectedOffset < stmtStart && lastSelectedOffset < stmtEnd)
                    {
                        throw new StopException(com.elrevia.refactoring.service.I18n.getInstance().loadString("SelectedStatementsSearcher.crossStatement"));
                    }
                    if (stmtStart < firstSelectedOffset && stmtEnd < lastSelectedOffset)
                    {
                        throw new StopException(com.elrevia.refactoring.service.I18n.getInstance().loadString("SelectedStatementsSearcher.crossStatement"));
                    }
                    // Statements wholly inside the selection are checked and collected; what
                    // remains is a statement enclosing the selection, for which the block is
                    // handed to the base visitor.
                    if (firstSelectedOffset <= stmtStart && stmtEnd <= lastSelectedOffset)
                    {
                        if (result == null)
                        {
                            result = new SciObjectList();
                        }
                        if (statement is SciStatement)
                        {
                            isValid((SciStatement) statement);
                        }
                        result.add(statement);
                    }
                    else
                    {
                        base.processCodeBlock(cb);
                    }
                }
                // All statements were scanned without passing the selection end, so the collected
                // ones are the result.
                if (result != null)
                {
                    throw new StopException(result);
                }
            }

            /// <summary>
            /// Returns -1 when the object has no positions.
            /// </summary>
            private int getStart(SciObject statement)
            {
                SciTextPositions rez = statement.getPositions();
                return rez != null?rez.getStartOffset():- 1;
            }

            /// <summary>
            /// The end comes from the language helper's getSafeEnd, not from the object's
            /// positions.
            /// </summary>
            private int getEnd(SciObject target)
            {
                return com.elrevia.refactoring.plugins.util.sci.LanguageHelperAccess.getLanguageHelper(target).getSafeEnd(target);
            }

            /// <summary>
            /// Rejects case, default, break and return statements inside the selection, each with
            /// its own localized message in a StopException.
            /// </summary>
            private void  isValid(SciStatement statement)
            {
                int kind = statement.getKind();

                switch (kind)
                {

                    case SciStatementKind.CASE:
                        throw new StopException(com.elrevia.refactoring.service.I18n.getInstance().loadString("SelectedStatementsSearcher.CASE"));

                    case SciStatementKind.DEFAULT:
                        throw new StopException(com.elrevia.refactoring.service.I18n.getInstance().loadString("SelectedStatementsSearcher.DEFAULT"));
                }

                switch (kind)
                {

                    case SciStatementKind.BREAK:
                        throw new StopException(com.elrevia.refactoring.service.I18n.getInstance().loadString("SelectedStatementsSearcher.BREAK"));

                    case SciStatementKind.RETURN:
                        throw new StopException(com.elrevia.refactoring.service.I18n.getInstance().loadString("SelectedStatementsSearcher.RETURN"));
                }
            }

            public override void  processOper(SciOperation opr)
            {
                lastProcessedElement = opr;
                lastProcessedRoutine = opr;
                lastProcessedCodeBlock = opr.getBody();
                base.processOper(opr);
            }

            public override void  processInitializer(SciInitializer initializer)
            {
                lastProcessedElement = initializer;
                lastProcessedRoutine = initializer;
                lastProcessedCodeBlock = initializer.getBody();
                base.processInitializer(initializer);
            }

            public override void  processAccessor(SciAccessor accessor)
            {
                // For an accessor, the element is its containing member while the routine is the
                // accessor itself.
                lastProcessedElement = accessor.getContainingMember();
                lastProcessedRoutine = accessor;
                lastProcessedCodeBlock = accessor.getBody();
                base.processAccessor(accessor);
            }
        } //end SelectedStatementsSearcher.Visitor
		
		/// <summary>
		/// Selection error raised by the searcher; without a message it uses the localized
		/// InvalidSelection text.
		/// </summary>
		class XBadSelectionException:BadSelectionException
		{
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private SelectedStatementsSearcher enclosingInstance;
			
			public XBadSelectionException(SelectedStatementsSearcher enclosingInstance):base(com.elrevia.refactoring.service.I18n.getInstance().loadString("SelectedStatementsSearcher.InvalidSelection"))
			{
				this.enclosingInstance = enclosingInstance;
			}
			
			public XBadSelectionException(SelectedStatementsSearcher enclosingInstance, System.String msg):base(msg)
			{
				this.enclosingInstance = enclosingInstance;
			}
		} //end SelectedStatementsSearcher.XBadSelectionException
	} //end SelectedStatementsSearcher
} //end com.elrevia.refactoring.plugins.searcher.selection
