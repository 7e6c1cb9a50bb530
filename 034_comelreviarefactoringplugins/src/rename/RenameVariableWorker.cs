/*
 * Decides whether a local variable or parameter can take a proposed new name by gathering every
 * name that would clash with it in its scopes. RenameVariableWorker first checks that the new name
 * is a valid identifier, then builds a NamesCollector once and caches its name set. The collector
 * walks the variable's own block from its declaration onward, taking both declared and referenced
 * names. It then climbs outward through enclosing blocks, taking only names declared before the
 * nested statement, plus parameters of enclosing functions and catches and loop initializers. Any
 * name in the set rejects the new name.
 */
using com.elrevia.refactoring.plugins.searcher.references;
using com.elrevia.refactoring.plugins.util.preview;
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.refactoring.service;
using com.elrevia.refactoring.service.ui;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.util;
using System.ComponentModel;

namespace com.elrevia.refactoring.plugins.rename
{
	public class RenameVariableWorker : RenameWorkerBase
	{
		/// <summary>
		/// Sorted set of clashing names, null until the first canSetNewName call fills it; its
		/// contents do not depend on the new name, so later checks reuse it.
		/// </summary>
		private Set usedNames;

		public RenameVariableWorker(RenameParameters parameters) : base(parameters)
		{
			this.usedNames = null;
		}

		public override bool canPreview()
		{
			return false;
		}

		public virtual SciVariable getVariableToRename()
		{
			return (SciVariable)this.getElementToRename();
		}

		public override string getElementToRenameKindString()
		{
			// Parameters and other variables get different localized kind strings, which feed the
			// menu text, name and description built by the base class.
			string str = ((SciElement)this.getRenameParameters().getElementToRename() is SciParameter) ? "rename.element.kind.parameter" : "rename.element.kind.variable";
			return I18n.getInstance().loadString(str);
		}

		/// <summary>
		/// Replaces the base check entirely: an invalid identifier fails first, and otherwise the
		/// name passes only when it is absent from the collected set.
		/// </summary>
		public override bool canSetNewName()
		{
			bool flag = true;
			string newName = this.getRenameParameters().getNewName();
			if (!this.getProject().getLanguageHelper().isValidIdentifier(newName))
			{
				return false;
			}
			if (this.usedNames == null)
			{
				this.collectUsedNames();
			}
			// XOR with true negates contains: with {"count","i"} collected, "i" gives true^true =
			// false and "total" gives false^true = true.
			return this.usedNames.contains(newName) ^ flag;
		}

		private void collectUsedNames()
		{
			RenameVariableWorker.NamesCollector namesCollector = new RenameVariableWorker.NamesCollector(this.getVariableToRename());
			namesCollector.collect();
			this.usedNames = namesCollector.getUsedNames();
		}

		public override void addRenamingElementPreviewNode(PreviewTreeBuilder builder)
		{
			builder.addNode(this.getRenameParameters().getElementToRename(), false);
		}

		public override ReferenceSearcher createSearcher()
		{
			// Uses a dummy progress indicator instead of the UI indicator the base creates.
			return new ReferenceSearcher(UiUtils.getDummyProgressIndicator());
		}

		private class NamesCollector
		{
			private SciVariable variable;

			private Set names;

			public NamesCollector(SciVariable myVar)
			{
				this.names = new TreeSet();
				this.variable = myVar;
			}

			public virtual Set getUsedNames()
			{
				return this.names;
			}

			public virtual void collect()
			{
				// A parameter has no declaration statement in its block, so the whole owning block
				// is in scope.
				if (this.variable is SciParameter)
				{
					SciObject owner = ((SciParameter)this.variable).getOwner();
					if (owner is SciCatchBlockStatement)
					{
						// A null variable makes processOwnCodeBlock walk every statement of the
						// catch block in full.
						this.processOwnCodeBlock(((SciCatchBlockStatement)owner).getCodeBlock(), null);
						SciScope containingScope = owner.getContainingScope();
						if (containingScope is SciCodeBlock)
						{
							// Statements before the catch statement in the surrounding block, and
							// further outward, can also clash.
							this.processOuterCodeBlock((SciCodeBlock)containingScope, (SciStatement)owner);
						}
					}
					else if (owner is SciFunction)
					{
						this.processOwnCodeBlock(((SciFunction)owner).getBody(), null);
					}
				}
				else
				{
					SciScope containingScope1 = this.variable.getContainingScope();
					if (containingScope1 is SciCodeBlock)
					{
						SciCodeBlock sciCodeBlock = (SciCodeBlock)containingScope1;
						// Only statements after the variable's declaration are walked in full,
						// since earlier ones cannot use it.
						this.processOwnCodeBlock(sciCodeBlock, this.variable);
						SciObject owner1 = sciCodeBlock.getOwner();
						if (owner1 is SciStatement)
						{
							SciStatement sciStatement = (SciStatement)owner1;
							SciCodeBlock containingBlock = sciStatement.getContainingBlock();
							// Climbs outward starting from the statement that owns this block.
							this.processOuterCodeBlock(containingBlock, sciStatement);
							return;
						}
					}
					else if (containingScope1 is SciStatement)
					{
						// A variable scoped to a statement rather than a block is collected from
						// that statement alone, with no outer blocks visited.
						this.collectStatement((SciStatement)containingScope1);
					}
				}
			}

			/// <summary>
			/// Adds names declared by statements of cb that come before whereToStop; if whereToStop
			/// is never met, every statement counts. It then adds owner names and recurses while cb
			/// sits inside a statement whose container is a code block, using that statement as the
			/// next stop.
			/// </summary>
			public virtual void processOuterCodeBlock(SciCodeBlock cb, SciStatement whereToStop)
			{
				SciStatementEnumeration sciStatementEnumeration = cb.statements();
				while (((Enumeration)sciStatementEnumeration).hasMoreElements())
				{
					SciStatement sciStatement = sciStatementEnumeration.nextSciStatement();
					if (sciStatement == whereToStop)
					{
						break;
					}
					this.addStatementNames(sciStatement);
				}
				this.addBlockOwnerNames(cb);
				if (((SciObject)cb).getContainingScope() is SciCodeBlock && cb.getOwner() is SciStatement)
				{
					this.processOuterCodeBlock((SciCodeBlock)((SciObject)cb).getContainingScope(), (SciStatement)cb.getOwner());
				}
			}

			public virtual void processOwnCodeBlock(SciCodeBlock cb, SciVariable var)
			{
				if (cb == null)
				{
					return;
				}
				// True when there is no variable to wait for, so every statement is walked in full
				// from the start.
				bool flag = (var != null ? false : true);
				SciStatementEnumeration sciStatementEnumeration = cb.statements();
				while (((Enumeration)sciStatementEnumeration).hasMoreElements())
				{
					SciStatement sciStatement = sciStatementEnumeration.nextSciStatement();
					if (flag)
					{
						this.collectStatement(sciStatement);
					}
					else
					{
						// Before the declaration is reached, a statement contributes only the
						// names it declares.
						this.addStatementNames(sciStatement);
						if (var != null && sciStatement is SciDeclarationStatement)
						{
							SciElementEnumeration sciElementEnumeration = ((SciDeclarationStatement)sciStatement).elements();
							while (((Enumeration)sciElementEnumeration).hasMoreElements())
							{
								if (sciElementEnumeration.nextSciElement() == var)
								{
									// Set after the declaring statement itself was handled, so
									// full walks start with the next statement.
									flag = true;
								}
							}
						}
					}
				}
				// Owner names are added whether or not the variable's declaration was found.
				this.addBlockOwnerNames(cb);
			}

			private void collectStatement(SciStatement sciStatement)
			{
				this.addStatementNames(sciStatement);
				// The visitor adds declared variables and references met anywhere inside the
				// statement; a StopException from the walk only ends it, keeping the names
				// gathered so far.
				SequentialVisitor collectorsVisitor = new RenameVariableWorker.NamesCollector.CollectorsVisitor(this);
				try
				{
					collectorsVisitor.processStatement(sciStatement);
				}
				catch (SequentialVisitor.StopException)
				{
				}
			}

			private void addDeclaredNames(SciDeclarationStatement declStmt)
			{
				SciElementEnumeration sciElementEnumeration = declStmt.elements();
				while (((Enumeration)sciElementEnumeration).hasMoreElements())
				{
					SciElement sciElement = sciElementEnumeration.nextSciElement();
					this.names.add(sciElement.getName());
				}
			}

			/// <summary>
			/// Adds the names the block's owner brings into scope: all parameters of a function,
			/// the parameter of a catch, or the declarations in a loop's initialization. Any other
			/// owner adds nothing.
			/// </summary>
			private void addBlockOwnerNames(SciCodeBlock sciCodeBlock)
			{
				SciObject owner = sciCodeBlock.getOwner();
				if (owner is SciFunction)
				{
					SciParameterEnumeration sciParameterEnumeration = ((SciFunction)owner).getParameterList().parameters();
					while (((Enumeration)sciParameterEnumeration).hasMoreElements())
					{
						this.names.add(sciParameterEnumeration.nextSciParameter().getName());
					}
					return;
				}
				if (owner is SciCatchBlockStatement)
				{
					this.names.add(((SciCatchBlockStatement)owner).getParameter().getName());
					return;
				}
				if (owner is SciLoopStatement)
				{
					SciStatement initialization = ((SciLoopStatement)owner).getInitialization();
					if (initialization != null)
					{
						this.addStatementNames(initialization);
					}
				}
			}

			private void addStatementNames(SciStatement sciStatement)
			{
				if (sciStatement is SciDeclarationStatement)
				{
					this.addDeclaredNames((SciDeclarationStatement)sciStatement);
				}
			}

			[JavaFlags(34)]
			[InnerAttribute()]
			private class CollectorsVisitor : SequentialVisitor
			{
				[EditorBrowsable(EditorBrowsableState.Never)]
				[JavaFlags(32770)]
				private RenameVariableWorker.NamesCollector collector;

				public CollectorsVisitor(RenameVariableWorker.NamesCollector collector)
				{
					this.collector = collector;
				}

				public override void processConceptVar(SciVariable var)
				{
					this.collector.names.add(var.getName());
					// Delegating to the base keeps the walk going after the name is recorded.
					base.processConceptVar(var);
				}

				public override void visitExpression(SciExpression expr)
				{
					// A reference resolving to the variable being renamed is not added, so the
					// variable's own uses never block its rename; a reference whose parent has
					// kind 55 is skipped too. The reference text, not the target's name, goes into
					// the set.
					if (expr is SciReferenceExpression)
					{
						SciExpression parent = expr.getParent();
						if (parent == null || parent.getKind() != 55)
						{
							SciReferenceExpression sciReferenceExpression = (SciReferenceExpression)expr;
							SciElement referencedElement = ((SciReference)sciReferenceExpression).getReferencedElement();
							if (!this.collector.variable.Equals(referencedElement))
							{
								this.collector.names.add(((SciReference)sciReferenceExpression).getReferenceText());
								return;
							}
						}
					}
				}
			}
		}
	}
}
