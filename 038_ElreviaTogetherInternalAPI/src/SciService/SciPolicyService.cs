namespace Elrevia.Together.InternalAPI.SciService
{
	/// <summary>
	/// The code model's policy as a service (070's SciPolicyImpl): locked while a paste writes
	/// namespaces, and renaming of new elements turned off while a diagram action creates them.
	/// Written from its callers (070's SciPasteNamespacePerformer, 026's BaseCreateCodeElementAction).
	/// </summary>
	public interface SciPolicyService
	{
		bool Locked { get; set; }

		void disableRename(bool disable);
	}
}
