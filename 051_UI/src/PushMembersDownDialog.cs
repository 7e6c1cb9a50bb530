/// <summary>
/// Member move dialog for pushing members down, with its own help topic.
/// </summary>
internal class PushMembersDownDialog : MemberMoveDialog
{
	protected override string HelpTopicKey
	{
		get
		{
			return "Help.Topic.PushMembersDownDialog";
		}
	}
}
