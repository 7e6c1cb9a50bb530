namespace Elrevia.Vcl.Classes {
	/// <summary>A root written as the descendant of an ancestor root, as the designer saves an
	/// inherited form.</summary>
	public partial class TWriter {
		/// <summary>Finds the ancestor of a component being written, for the designer.</summary>
		public TFindAncestorEvent OnFindAncestor;

		/// <summary>The root the written root descends from; null for a root of its own.</summary>
		public System.ComponentModel.Component RootAncestor;

		public void WriteDescendent(System.ComponentModel.Component Root, System.ComponentModel.Component AAncestor) {
			RootAncestor = AAncestor;
			FAncestor = AAncestor;
			WriteRootComponent(Root);
		}
	}
}
