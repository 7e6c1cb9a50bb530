using System;
using System.Diagnostics;
using System.IO;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.CPP
{
	/// <summary>
	/// Runs one of the IDE's command-line tools (the C++ compiler) and hands its output to the
	/// caller to read line by line. The tool is looked for in the IDE's bin folder first, then on
	/// the path.
	/// </summary>
	internal class RunTool
	{
		public string Application;
		public string Arguments = "";
		public string WorkingDir;
		private Process process;

		public void Run ()
		{
			string tool = Path.Combine (ElreviaIDE.OTAService.BinDirectory, Application);
			ProcessStartInfo info = new ProcessStartInfo (File.Exists (tool) ? tool : Application, Arguments);
			info.WorkingDirectory = WorkingDir;
			info.UseShellExecute = false;
			info.CreateNoWindow = true;
			info.RedirectStandardOutput = true;
			process = Process.Start (info);
		}

		/// <summary>
		/// The tool's output; reading it to the end also waits for the tool.
		/// </summary>
		public TextReader StandardOutput
		{
			get { return process.StandardOutput; }
		}
	}
}
