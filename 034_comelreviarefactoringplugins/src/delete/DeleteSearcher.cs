using System;
using System.Collections.Generic;
using com.elrevia.refactoring.plugins.searcher.references;
using com.elrevia.refactoring.service;
using com.elrevia.refactoring.service.ui;
using com.elrevia.tg.sci;

namespace com.elrevia.refactoring.plugins.delete
{
	public class DeleteSearcher : ReferenceSearcher
	{
		private HashSet<string> elements;

		public DeleteSearcher() : base(UiFactoryAccess.getFactory().createProgressIndicator(I18n.getInstance().loadString("Delete.Search.Progress")))
		{
		} 


		public override bool search(SciElement[] elements)
		{
			this.elements = new HashSet<string>();
			for(int elem = 0;elem<elements.Length;elem++){
				this .elements.Add(elements[elem].getQualifiedName());
			}
			return base.search(elements);
		}

		public override void searchInClass(SciClass cls)
		{
			if(elements.Contains(cls.getQualifiedName())) return;
			base.searchInClass(cls);
		}

		public override void searchInMember(SciMember mem)
		{
			if(elements.Contains(mem.getQualifiedName())) return;
			base.searchInMember(mem);
		}

		public override com.elrevia.refactoring.plugins.searcher.references.ReferenceSearchResults CreateResults()
		{
			return new DeleteSearchResults();
		}

		public virtual DeleteSearchResults getDeleteSearchResults()
		{
			return (DeleteSearchResults) getResults();
		}
	}
}
