namespace com.elrevia.cbuilder.node
{
	/// <summary>
	/// The optionsets of one kind (CBuilder, user or project), found in one folder.
	/// </summary>
	public class OptionsetCollection
	{
		private string name;
		private java.util.List optionsets;
		private int kind;
		private java.io.File root;

		public OptionsetCollection(string name, java.util.List optionsets, int kind, java.io.File root)
		{
			this.name = name;
			this.optionsets = optionsets;
			this.kind = kind;
			this.root = root;
		}
	}
}
