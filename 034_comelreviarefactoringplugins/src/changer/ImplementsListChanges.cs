/*
 * Tracks edits to the list of interface members that a VB.NET member implements, for BaseChanges.
 * The old text, the base offset and the new text all go through the language helper's interface
 * member list for the owner member. The base offset is the smallest start among the list's
 * specifiers.
 */
using System;
using com.ms.vjsharp.cor;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.elrevia.refactoring.plugins.diagnostic;
using com.elrevia.refactoring.api;

namespace com.elrevia.refactoring.plugins.changer
{
	/// <summary>
	/// Encapsulates changes over the list of implements of a member.
	/// </summary>
	public class ImplementsListChanges : BaseChanges
	{
		/// <summary>
		/// Creates a new instance of ImplementsListChanges.
		/// </summary>
		/// <param name="">member - owner member for the implements list being changed</param>
		public ImplementsListChanges(com.elrevia.tg.sci.SciMember member)
		{
			// Both fields must be set before init() below, because init relies on the overrides
			// that read them.
			ownerMember = member;
			SciLanguageHelper helper = member.getProject().getLanguageHelper();
			// Any other helper is only logged; every override reads the list through vbNetHelper.
			if (helper is SciVBNetHelper)
			{
				vbNetHelper = (SciVBNetHelper) helper;
			}
			else
			{
				Logger.getLogger().severe("ImplementsListChanges: Language helper is not a SciVBNetHelper!");
			}
			// The base class must finish its init work.
			init();
		}

		[JavaFlags(4)]
        public override System.String createOldText()
		{
            return this.vbNetHelper.getInterfaceMemberList(this.ownerMember).getText();
		}

		[JavaFlags(4)]
        public override int calculateBaseOffset()
		{
			// The first specifier is read before the loop, and later ones lower the result when
			// they start earlier; for example, starts of 60 and 48 give 48. A negative minimum is
			// logged and becomes 0.
			SciInterfaceMemberEnumeration e = vbNetHelper.getInterfaceMemberList(ownerMember).specifiers();
			int returnValue = e.nextSciInterfaceMemeberSpecifier().getPositions().getStartOffset();
			while (e.hasMoreElements())
			{
				int curValue = e.nextSciInterfaceMemeberSpecifier().getPositions().getStartOffset();
				if ( returnValue > curValue )
				{
					returnValue = curValue;
				}
			}
			if (returnValue < 0)
			{
				Logger.getLogger().severe("InterfaceMemberSpecifier has wrong (negative) start offset: " + ownerMember.getQualifiedName());
				return 0;
			}
			return returnValue;
		}

		[JavaFlags(4)]
        public override void setNewText(java.lang.StringBuffer newText)
		{
			// Replaces the text of the whole list in one call.
			vbNetHelper.getInterfaceMemberList(ownerMember).setText(newText.ToString());
		}

		private SciMember ownerMember;
		private SciVBNetHelper vbNetHelper;

		[JavaFlags(4)]
        public override SciObject getBase()
		{
			return ownerMember;
		}

		[JavaFlags(4)]
        public override void dumpBaseElement()
		{
			com.elrevia.refactoring.diagnostic.Diagnostic.trace("Member="+SciDiagnostic.toString(getBase()));
		}
	}

}
