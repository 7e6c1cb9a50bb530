namespace com.elrevia.cbuilder.build.explorer
{
	using com.elrevia.cbuilder.build.toolset;

	public partial class BOESettingsManager
	{
		/// <summary>
		/// Parses a command line of the host's tool into the host's settings: each option parsed is
		/// set through optionParsed, and the listener also hears of it.
		/// </summary>
		public virtual void setCommandLine(ToolOptionsPageHost host, string commandLine, string[] ignoreOpts, ToolCmdLineParserListener listener)
		{
			ToolCmdLineParser parser = new ToolCmdLineParser(host.getBuildTool());
			parsingHost = host;
			try
			{
				parser.addListener(this);
				if (listener != null)
					parser.addListener(listener);
				parser.parse(commandLine, ignoreOpts != null ? ignoreOpts : new string[0]);
			}
			finally
			{
				parsingHost = null;
			}
		}
	}
}
