/*
 * Provides the VB.NET language helper, registered as "vbnet", which wraps a member in an
 * Implements-clause list and a method in a Handles-clause list.
 */
using Elrevia.SCI;
using Elrevia.SCI.VS;


internal class VbNetLanguageHelper : ClsLanguageHelper, SciVBNetHelper, SciLanguageHelper
{
	internal VbNetLanguageHelper(ClsModel model) : base(model, "vbnet") 
	{}

	#region Implement interface SciVBNetHelper

	public SciInterfaceMemberList GetInterfaceMemberList(SciMember method) {
		return new VbImplementsList((ClsElement) (object) method);
	}

	public SciEventList GetEventList(SciMethod method) {
		return new HandlesClauseList((ClsMethod) (object) method);
	}

	#endregion
}
