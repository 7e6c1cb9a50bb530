/*
 * Edits all attribute sections of one element as a single block of text. The old text and its base
 * offset come from the range the .NET language helper reports for those sections, and new text is
 * written back through the same helper. The constructor chooses the helper before it calls init().
 */
using System;

namespace com.elrevia.refactoring.plugins.changer
{
	using api = com.elrevia.refactoring.api;
	using plugins_diagnostic = com.elrevia.refactoring.plugins.diagnostic;
	using diagnostic = com.elrevia.refactoring.diagnostic;
	using sci = com.elrevia.tg.sci;
	
	public class AttributeChanges:BaseChanges
	{
		private sci.SciObject _base;
		private sci.SciNetHelper _helper;
		
		public AttributeChanges(sci.SciObject element)
		{
			_base = element;
			
			sci.SciLanguageHelper temp_sciLanguageHelper;
			temp_sciLanguageHelper = element.getProject().getLanguageHelper();
			// If the project's helper is not a SciNetHelper, the problem is only logged and
			// _helper stays null.
			if (temp_sciLanguageHelper is sci.SciNetHelper)
			{
				_helper = (sci.SciNetHelper) temp_sciLanguageHelper;
			}
			else
			{
				api.Logger.getLogger().severe("Language helper is not a SciNetHelper!");
			}
			init();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override System.String createOldText()
		{
			sci.SciTextPositions positions = getGroupOfAllAttributeSections();
			
			// Takes end minus start characters from the start offset. For example, sections
			// spanning 40 to 58 give 18 characters.
			return _base.getContainingFile().getText().Substring(positions.getStartOffset(), (positions.getEndOffset()) - (positions.getStartOffset()));
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override int calculateBaseOffset()
		{
			sci.SciTextPositions positions = getGroupOfAllAttributeSections();
			return positions.getStartOffset();
		}
		
		private sci.SciTextPositions getGroupOfAllAttributeSections()
		{
			sci.SciTextPositions positions = _helper.getAllAttributeSectionsPositions(_base);
			// Null positions and negative offsets are both logged, and callers then receive
			// BaseChanges.INVALID_POSITIONS in place of the helper's result.
			if (positions == null)
			{
				api.Logger.getLogger().severe("Null positions returned from helper!");
				return BaseChanges.INVALID_POSITIONS;
			}
			if (positions.getStartOffset() < 0 || positions.getEndOffset() < 0)
			{
				api.Logger.getLogger().severe("Invalid positions returned from helper!");
				return BaseChanges.INVALID_POSITIONS;
			}
			return positions;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  setNewText(java.lang.StringBuffer newText)
		{
			// The whole buffer replaces all attribute sections at once through the helper rather
			// than by offset.
			_helper.setAllAttributeSectionsText(_base, newText.ToString());
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override sci.SciObject getBase()
		{
			return _base;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  dumpBaseElement()
		{
			diagnostic.Diagnostic.trace("Element=" + plugins_diagnostic.SciDiagnostic.toString(getBase()));
		}
	}
}
