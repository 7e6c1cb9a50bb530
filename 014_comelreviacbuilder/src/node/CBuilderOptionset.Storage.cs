namespace com.elrevia.cbuilder.node
{
	using java.io;

	public partial class CBuilderOptionset
	{
		/// <summary>
		/// A set named after its file; it reads the file when one exists.
		/// </summary>
		public CBuilderOptionset(File url)
		{
			this.url = url;
			name = NodeUtil.getFileNameNoExt(url);
		}

		/// <summary>
		/// Creates and caches the set for the file, read from it when it exists.
		/// </summary>
		private static CBuilderOptionset createOptionset(File url)
		{
			CBuilderOptionset optionset = new CBuilderOptionset(url);
			registerOptionset(url, optionset);
			if (url.exists())
			{
				optionset.revert();
			}
			return optionset;
		}

		/// <summary>
		/// Writes the set to the file, which becomes its file.
		/// </summary>
		public new virtual bool saveAs(File file)
		{
			setUrl(file);
			save();
			modified = false;
			return true;
		}
	}
}
