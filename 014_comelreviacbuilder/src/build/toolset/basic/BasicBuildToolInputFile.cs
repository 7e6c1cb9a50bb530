namespace com.elrevia.cbuilder.build.toolset.basic
{
	/// <summary>
	/// A file a tool takes in, with the input categories it belongs to.
	/// </summary>
	public class BasicBuildToolInputFile : BuildToolInputFile
	{
		private string[] inputCategory;
		private java.io.File file;

		public BasicBuildToolInputFile(string[] inputCategory, java.io.File file)
		{
			this.inputCategory = inputCategory;
			this.file = file;
		}

		public virtual string[] getInputCategory() { return inputCategory; }
		public virtual java.io.File getFile() { return file; }
	}
}
