/*
 * Shared .NET class renaming, which the Visual Basic worker extends. findAliases queues an
 * AliasChange for each alias directive that resolves to the renamed class or to a class inside it.
 * compareReference ignores any reference whose text equals an alias name declared in the
 * reference's enclosing namespaces or file. The queued changes sit in the worker's changes list.
 * changeOverrides performs them, and addPreviewNodes shows them in the preview.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using java.util;
using com.elrevia.refactoring.plugins.changes;
using com.elrevia.refactoring.plugins.searcher.references;
using com.elrevia.refactoring.plugins.util.preview;
using com.elrevia.refactoring.plugins.util.sci;

namespace com.elrevia.refactoring.plugins.rename
{
	[JavaFlags(1056)]
	public abstract class RenameClassNetWorker : RenameClassWorker
	{
		[JavaFlags(0)]
		public RenameClassNetWorker(RenameParameters parameters) : base(parameters)
		{
		}
		
		[JavaFlags(4)]
		public override ReferenceSearcher createSearcher()
		{
			return new RenameClassNetWorker.NetRenameClassSearcher(this, com.elrevia.refactoring.service.ui.UiFactoryAccess.getFactory().createProgressIndicator(getProgressText()));
		}

		[JavaFlags(4)]
		public override void changeOverrides(string newName)
		{
			base.changeOverrides(newName);
			// Alias changes gathered during the search are applied here, after the base class's
			// override changes.
			getChangesList().perform();
		}

		[JavaFlags(4)]
		public override void addPreviewNodes(PreviewTreeBuilder builder, MutablePreviewNode root)
		{
			base.addPreviewNodes(builder, root);
			getChangesList().createPreviewNodes(builder);
		}

		[InnerAttribute()]
		[JavaFlags(36)]
		public class NetRenameClassSearcher : RenameClassWorker.RenameClassSearcher
		{
			/// <summary>
			/// Scratch set that is cleared and refilled for each compared reference, so it holds
			/// only the aliases visible to that reference.
			/// </summary>
			private Set aliasNames;
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), JavaFlags(32770)]
			private RenameClassNetWorker outer;

			[JavaFlags(0)]
			public NetRenameClassSearcher(RenameClassNetWorker outer, com.elrevia.refactoring.service.ui.ProgressIndicator progress) : base(outer, progress)
			{
				this.outer = outer;
				if (outer == null)
				{
					ObjectImpl.getClass(outer);
				}
				this.aliasNames = new HashSet();
			}

			[JavaThrownExceptions("1;com/elrevia/refactoring/plugins/searcher/references/ReferenceSearcher+CancelException;")]
			[JavaFlags(4)]
			public override void searchInClass(SciClass cls)
			{
				if (cls.getContainingClass() == null)
				{
					// Alias lookup runs only for top-level classes, and before the ordinary class
					// search.
					searchAliases(cls);
				}
				base.searchInClass(cls);
			}

			[JavaFlags(4)]			
			public override void compareReference(SciReference @ref, SciElement refEl)
			{
				this.collectAliasNames((SciObject)@ref);
				// A reference whose text is an alias name refers to the alias directive, so it is
				// not compared as a class reference.
				if (!this.aliasNames.contains(@ref.getReferenceText()))
				{
					base.compareReference(@ref, refEl);
				}
			}

			private void collectAliasNames(SciObject obj)
			{
				this.aliasNames.clear();
				// Walks outward through the enclosing scopes. Aliases are collected from every
				// namespace declaration and from the file; other kinds of scope add nothing.
				for (SciScope scope = obj.getContainingScope(); scope != null; scope = ((SciObject)scope).getContainingScope())
				{
					if (scope is SciNamespaceDeclaration || scope is SciFile)
					{
						this.addAliasNames(((SciContainer)scope).objects());
					}
				}
			}

			private void addAliasNames(SciObjectEnumeration objects)
			{
				while (((Enumeration)objects).hasMoreElements())
				{
					SciObject obj = objects.nextSciObject();
					if (obj is SciAliasDirective)
					{
						this.aliasNames.add(((SciAliasDirective)(object)obj).getName());
					}
				}
			}

			[JavaFlags(20)]
			public sealed override void findAliases(SciObjectEnumeration objects)
			{
				while (((Enumeration)objects).hasMoreElements())
				{
					SciObject obj = objects.nextSciObject();
					if (obj is SciDirective)
					{
						// Only directives of kind 2 are cast to alias directives and resolved.
						if (((SciDirective)(object)obj).getKind() == 2)
						{
							SciAliasDirective alias = (SciAliasDirective)(object)obj;
							SciClass aliasedClass = SciHelper.resolveAliasDirective(alias);
							SciClass classToRename = outer.getClassToRename();
							// The match also covers classes nested in the renamed class, so
							// aliases to them are updated too.
							if (classToRename.Equals((object)aliasedClass) || SciTools.isContainedIn(aliasedClass, classToRename))
							{
								outer.getChangesList().add(new AliasChange(alias, aliasedClass, null));
							}
						}
					}
					else if (obj is SciNamespaceDeclaration)
					{
						// Nested namespace declarations are searched recursively, which finds
						// aliases at any depth.
						findAliases(((SciContainer)(SciNamespaceDeclaration)(object)obj).objects());
					}
				}
			}
		}
	}
}
