/*
 * Member move dialog for pulling members up, with its help topic.
 */
using com.elrevia.refactoring.plugins.movemem;
internal class PullMembersUpDialog : MemberMoveDialog
{
	protected override string HelpTopicKey
	{
		get
		{
			return "Help.Topic.PullMembersUpDialog";
		}
	}
}
