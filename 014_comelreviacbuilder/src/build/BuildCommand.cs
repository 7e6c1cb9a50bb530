/*
 * Builds project or project-group files from the command line and reports progress on the console.
 * Each build unit holds one file, the configuration names to build, a log file and an append flag.
 * For a unit, buildProject looks up each named configuration, makes it active and starts a build
 * process, or builds once as-is when no names were given. A nested listener echoes each message,
 * status and problem to standard output and keeps it in an in-memory list for the log file. An
 * unknown configuration name ends the whole process at once.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.CompilerServices;
using com.elrevia.cbuilder.build;
using com.elrevia.cbuilder.build.config;
using com.elrevia.cbuilder.node;

namespace com.elrevia.cbuilder.build
{
	public class BuildCommand
		: Command
	{

		private static String commandDescription;

		/// <summary>
		/// Exit codes passed to Environment.Exit; a build failure uses the negative code so it
		/// stands apart from the argument errors.
		/// </summary>
		public const int ERR_NONE = 0;
		public const int ERR_NO_ARGS = 1;
		public const int ERR_INVALID_FILE = 2;
		public const int ERR_CBX_NOT_FOUND = 3;
		public const int ERR_DIR = 4;
		public const int ERR_BUILD = -1;
		/// <summary>
		/// Message templates use {0} for the offending file or value and are filled with
		/// String.Format before display.
		/// </summary>
		public const String MSG_DIR = "ERROR: Expecting project or project group file, you specified a directory: \"{0}\"";
		public const String MSG_INVALID = "ERROR: Invalid project or project group file \"{0}\"";
		public const String INVALID_LOG = "ERROR: Invalid log file \"{0}\" with no project or projectgroup file specified";
		public const String INVALID_CFG = "ERROR: Invalid configuration \"{0}\" with no project or projectgroup file specified";
		public const String MSG_NOT_FOUND = "ERROR: Unable to locate file \"{0}\"";
		public const String MSG_NO_OP = "ERROR: No project or project file specified. Nothing to do!!";
		public const String MSG_DONE = "Build complete.";
		public const String MSG_BUILDING = "Building \"{0}\"";
		public const String MSG_INVALID_CONFIG = "ERROR: Invalid build configuration";

		private bool make;

		
		public BuildCommand(bool make)
		{
			this.make = false;
			this.make = make;
		}

		public virtual bool takesCommandArguments()
		{
			return true;
		}

		public virtual String getCommandDescription()
		{
			return commandDescription;
		}

		public virtual void invokeCommand(String[] args)
		{
		}

		private void buildProject(BuildUnit buildUnit)
		{
		}

		/// <summary>
		/// One listener is created per unit, before the target loop, so its error count and log
		/// cover every configuration built for that unit. A configuration list of null skips that
		/// target without any message.
		/// </summary>
		private void buildProject(IProjectNode buildProject, BuildUnit buildUnit)
		{
			BuildCommand enclosingInstance = this;

			if (buildProject != null)
			{
				String[] targetList = buildUnit.getTargets();
				if (targetList.Length > 0)
				{
					CommandLineBuildListener buildListener = new CommandLineBuildListener(this, buildUnit.getLogFile(), buildUnit.getAppend());

					for (int i = 0; i < targetList.Length; i++)
					{
						String buildCfgName = targetList[i];
						IBuildConfiguration[] buildConfigs = BuildConfigurationManager.getBuildConfigurations(buildProject);
						if (buildConfigs != null)
						{
							bool foundConfig = false;
							for (int j = 0; j < buildConfigs.Length; j++)
							{
								IBuildConfiguration buildConfig = buildConfigs[j];
								// Matching ignores case, so "debug" selects a configuration
								// displayed as "Debug". If several configurations share a display
								// name, each match is made active in turn and gets its own build
								// process.
								if (String.Compare(buildConfig.getDisplayName(), buildCfgName, true) == 0)
								{
									foundConfig = true;
									BuildConfigurationManager.setActiveBuildConfiguration(buildProject, buildConfig);
									BuildProcess bProcess = new BuildProcess(buildProject);
								}
							}
							// Environment.Exit ends the process here, so later targets and units
							// are never built.
							if (!foundConfig)
							{
								enclosingInstance.displayUserMessage(MSG_INVALID_CONFIG);
								enclosingInstance.exitGracefully(ERR_BUILD);
							}
						}
					}
				} 
				else
				{
					BuildProcess buildProc = new BuildProcess(buildProject);
					CommandLineBuildListener buildListener = new CommandLineBuildListener(this, buildUnit.getLogFile(), buildUnit.getAppend());
				}
			}
		}

		private IList getBuildUnitList(String[] args)
		{
			IList buildUnits = new ArrayList();
			return buildUnits;
		}

		private void exitGracefully(int exitCode)
		{
			Environment.Exit(exitCode);
		}

		private void displayUserMessage(String message)
		{
			Console.Out.WriteLine(message);
		}

		public new virtual Object MemberwiseClone() { return base.MemberwiseClone(); }
		public override String ToString()
		{
			// Type name plus hexadecimal hash code, for example
			// "com.elrevia.cbuilder.build.BuildCommand@2b1f".
			return this.GetType().FullName + "@" + this.GetHashCode().ToString("x");
		}

		#region CommandLineBuildListener
		private class CommandLineBuildListener
			: BuildListener
		{
			private int numErrors = 0;
			private FileInfo logFile;
			private bool append;
			/// <summary>
			/// Every line shown to the user is also appended here in arrival order, so the log
			/// mirrors the console output.
			/// </summary>
			private IList log;

			BuildCommand aj;

			public CommandLineBuildListener(BuildCommand c, FileInfo logFile, bool append)
			{
				aj = c;
				aj.GetType();
				this.numErrors = 0;
				this.append = false;
				this.log = new ArrayList();
				this.logFile = logFile;
				this.append = append;
			}
			public virtual void writeInstanceLogFile()
			{
			}

			public virtual int getNumErrors()
			{
				return numErrors;
			}

			public override void buildStart(BuildProcess process)
			{
			}

			/// <summary>
			/// Synchronized locks on the listener instance, so two finish calls cannot interleave
			/// their output or log writes.
			/// </summary>
			[MethodImpl(MethodImplOptions.Synchronized)]
			public override void buildFinish(BuildProcess process)
			{
				aj.displayUserMessage(MSG_DONE);
				writeInstanceLogFile();
			}

			public override void buildMessage(BuildProcess process, String file, String message)
			{
				aj.displayUserMessage(message);
				log.Add(message);
			}

			public override void buildStatus(BuildProcess process, String status, bool incrementFileCount)
			{
				aj.displayUserMessage(status);
				log.Add(status);
			}

			public override void buildProblem(BuildProcess process, FileInfo url, bool error, String message, int line, int column, String helpTopic)
			{
				if (url == null)
				{
					// No file given: just log the message and continue...
					aj.displayUserMessage(message);
					log.Add(message);
				}
				else
				{
					String target = "\"{0}\": {1} at line {2}, column {3}";
					Object[] args = new Object[]{url.Name, message, line.ToString(), column.ToString()};
					String errorMessage = String.Format(target, args);
					aj.displayUserMessage(errorMessage);
					log.Add(errorMessage);
				}

				// Only problems flagged as errors are counted; warnings are shown and logged but
				// leave numErrors unchanged.
				if (error)
				{
					numErrors++;
				}
			}

			public override void buildInformation(BuildProcess buildProcess, FileInfo url, String info, int line, int col, bool stdErr)
			{
			}
		}
		#endregion CommandLineBuildListener

		#region BuildUnit
		private class BuildUnit
		{
			private readonly FileInfo url;
			private IList list;
			private FileInfo logFile;
			private bool appendToLog;

			public BuildUnit(FileInfo url)
			{
				this.list = new ArrayList();
				this.appendToLog = false;
				this.url = url;
			}

			public virtual FileInfo getUrl()
			{
				return url;
			}

			public virtual void addTarget(String target)
			{
				list.Add(target);
			}

			public virtual String[] getTargets()
			{
				// The targets are copied into a fresh array, so callers cannot change the unit's
				// list through the result.
				IList target = list;
				int numTargets = target.Count;
				String[] targets = new String[numTargets];
				target.CopyTo(targets, 0);
				return targets;
			}

			public virtual void setLogFile(FileInfo logFile)
			{
				this.logFile = logFile;
			}

			public virtual FileInfo getLogFile()
			{
				// With no log file set, the name comes from the build file: for "app.cbx" with
				// extension "cbx", IndexOf gives 4 and the substring takes 3 characters, giving
				// "app", so the log is "app.log" in the same directory. The derived name is not
				// stored, so each call builds a new FileInfo.
				if (logFile == null)
				{
					String fileName = url.Name;
					String fileExt = NodeUtil.getFileExtension(url);
					fileName = fileName.Substring(0, (fileName.IndexOf(fileExt) - 1) - (0));

					FileInfo log = new FileInfo(Path.Combine(url.Directory.FullName,fileName+(".log")));
					return log;
				}
				return logFile;
			}

			public virtual bool getAppend()
			{
				return appendToLog;
			}

			public virtual void setAppend(bool appendToLog)
			{
				this.appendToLog = appendToLog;
			}

			public new virtual Object MemberwiseClone() { return base.MemberwiseClone(); }
			public override String ToString()
			{
				return this.GetType().FullName + "@" + this.GetHashCode().ToString("x");
			}
		}
		#endregion BuildUnit
	}
}
