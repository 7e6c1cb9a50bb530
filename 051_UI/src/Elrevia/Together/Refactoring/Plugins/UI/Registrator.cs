using Elrevia.Together.Refactoring.Platform;

namespace Elrevia.Together.Refactoring.Plugins.UI
{
	/// <summary>
	/// Registers this part's refactoring dialogs with the platform's registrator (074), each for the
	/// parameters it edits: the dialog factory (029) makes a refactoring's dialog from its worker's
	/// parameters through it. The refactoring module constructs it beside the plug-ins' registrator.
	/// </summary>
	public class Registrator
	{
		public Registrator()
		{
			PluginRegistrator registrator = PluginRegistrator.getInstance();
			registrator.Register(typeof(com.elrevia.refactoring.plugins.changesign.ChangeSignatureParameters), typeof(Registrator).Assembly, typeof(ChangeSignatureDialog));
			registrator.Register(typeof(com.elrevia.refactoring.plugins.delete.DeleteParameters), typeof(Registrator).Assembly, typeof(SafeDeleteDialog));
			registrator.Register(typeof(com.elrevia.refactoring.plugins.rename.RenameParameters), typeof(Registrator).Assembly, typeof(RenameDialog));
			registrator.Register(typeof(com.elrevia.refactoring.plugins.rename.RenameMemberParameters), typeof(Registrator).Assembly, typeof(RenameMemberDialog));
			registrator.Register(typeof(com.elrevia.refactoring.plugins.rename.RenameOperationParameters), typeof(Registrator).Assembly, typeof(RenameOperationDialog));
			registrator.Register(typeof(com.elrevia.refactoring.plugins.movemem.PullUpParameters), typeof(Registrator).Assembly, typeof(PullMembersUpDialog));
			registrator.Register(typeof(com.elrevia.refactoring.plugins.movemem.PushDownParameters), typeof(Registrator).Assembly, typeof(PushMembersDownDialog));
			registrator.Register(typeof(com.elrevia.refactoring.plugins.movemem.ExtractInterfaceParameters), typeof(Registrator).Assembly, typeof(ExtractInterfaceDialog));
			registrator.Register(typeof(com.elrevia.refactoring.plugins.movemem.ExtractSuperclassParameters), typeof(Registrator).Assembly, typeof(ExtractSuperclassDialog));
		}
	}
}
