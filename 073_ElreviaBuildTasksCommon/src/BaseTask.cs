using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.ComponentModel;
using System.Reflection;
using System.Text.RegularExpressions;

using Microsoft.Build.Utilities;
using Microsoft.Build.Framework;

using Elrevia.Build.Tasks.Common.Metadata;

namespace Elrevia.Build.Tasks.Common
{
    /// <summary>
    /// Base for tool tasks: builds the command line from metadata, classifies tool output by regex,
    /// and reports to an IBDSHostObject when one is attached.
    /// </summary>
    public abstract class BaseTask : ToolTask
    {
        /********************
         * Public Interface
         *****************/

        #region Public Properties


        /// <summary>
        /// Project relative project filename
        /// </summary>
        public string ProjectFileName
        {
            get
            {
                // An empty or null name is filled lazily from the host project path; without a
                // host it stays empty.
                if (projectFileName == null || projectFileName.Equals(""))
                {
                    IBDSHostObject hostObject = this.HostObject as IBDSHostObject;
                    if (hostObject != null)
                        projectFileName = hostObject.GetProjectFullPath();
                }
                return projectFileName;
            }
            set
            {
                projectFileName = value;
            }
        }

        /// <summary>
        /// Enforce task execution if true
        /// </summary>
        public bool ForceExecute
        {
            get { return forceExecute; }
            set { forceExecute = value; }
        }

        public string KibitzTask
        {
            get { return kibitzTask; }
            set { kibitzTask = value; }
        }

        /// <summary>
        /// Extra logging and such
        /// </summary>
        public bool ShowStdOut
        {
            get { return verbose; }
            set { verbose = value; }
        }

        public bool UseToolTaskExecute
        {
            get { return useToolTaskExecute; }
            set { useToolTaskExecute = value; }
        }

        /// <summary>
        /// Exact, case-sensitive match on the enum member name; unknown or null text gives
        /// UnspecifiedPlatform.
        /// </summary>
        protected Platform StringToPlatform(string platStr)
        {
            foreach (Platform p in Enum.GetValues(typeof(Platform)))
            {
                if (Enum.GetName(typeof(Platform), p).Equals(platStr))
                {
                    return p;
                }
            }

            return Platform.UnspecifiedPlatform;
        }

        public string PlatformTarget
        {
            get { return platformTarget; }
            // Setting the text also recomputes PlatformEnum, so the two never diverge.
            set
            {
                this.platformTarget = value;
                this.platformEnum = StringToPlatform(value);
            }
        }

        public Platform PlatformEnum
        {
            get { return platformEnum; }
        }
        #endregion

        /**********************
         * Protected Interface
         *********************/

        #region Protected Members and Properties

        public const int MAX_CMD_LEN = 31744;
        /// <summary>
        /// Holds the last generated command line so GenerateResponseFileCommands can return the
        /// same text.
        /// </summary>
        private string cmdLine = "";

        private bool useToolTaskExecute = true;

        protected string projectFileName = "";

        protected bool usingResponseFile = false;

        protected List<ITaskItem> outputs = new List<ITaskItem>();

        protected ITaskItem[] inputProperties;

        private string propertyPrefix;

        /// <summary>
        /// Force the task to execute.
        /// </summary>
        private bool forceExecute = false;

        private string kibitzTask = null;

        /// <summary>
        /// Verbose flag
        /// </summary>
        private bool verbose = false;

        /// <summary>
        /// The string representation of the target platform
        /// </summary>
        private string platformTarget = null;

        /// <summary>
        /// The enum representation of the target platform
        /// </summary>
        protected Platform platformEnum = Platform.UnspecifiedPlatform;

        /// <summary>
        /// map for platform to display name. This overrides the user name determination logic
        /// </summary>
        protected Dictionary<Elrevia.Build.Tasks.Common.Metadata.Platform, string> platformDisplayMap;

        /// <summary>
        /// Parse error strings. Dictionaries would be faster, but this could be a error count.
        /// </summary>
        protected List<Regex> errors;

        protected List<Regex> warns;

        protected List<Regex> hints;

        protected List<Regex> ignores;

        /// <summary>
        /// IDE response file generator interface
        /// </summary>
        protected abstract ITaskItem[] GetInputs();

        /// <summary>
        /// The name used in the IDE -  if this is missing in an output metadata
        /// use this one
        /// </summary>
        protected abstract string DisplayName { get; }

        #endregion

        /// <summary>
        /// The Metadata property is evaluated on every check here, each call going through
        /// MetadataManager, because it depends on ToolName.
        /// </summary>
        protected BaseTask()
        {
            /* build regex from metadata */
            hints = new List<Regex>();
            if (Metadata != null && Metadata.OutputParsing != null && Metadata.OutputParsing.Hints != null)
            {
                foreach (string hint in Metadata.OutputParsing.Hints)
                {
                    // Metadata entries are resource keys, resolved to the pattern text before
                    // compiling.
                    hints.Add(new Regex(Elrevia.Build.Tasks.Common.Metadata.TaskResources.GetString(this.Metadata, hint)));
                }
            }
            else
            {
                // With no metadata patterns, each category falls back to one default pattern.
                hints.Add(new Regex(DEF_HINT_REGEX));
            }

            warns = new List<Regex>();
            if (Metadata != null && Metadata.OutputParsing != null && Metadata.OutputParsing.Warnings != null)
            {
                foreach (string warning in Metadata.OutputParsing.Warnings)
                {
                    warns.Add(new Regex(Elrevia.Build.Tasks.Common.Metadata.TaskResources.GetString(this.Metadata, warning)));
                }
            }
            else
            {
                warns.Add(new Regex(DEF_WARNING_REGEX));
            }

            errors = new List<Regex>();
            if (Metadata != null && Metadata.OutputParsing != null && Metadata.OutputParsing.Errors != null)
            {
                foreach (string error in Metadata.OutputParsing.Errors)
                {
                    errors.Add(new Regex(Elrevia.Build.Tasks.Common.Metadata.TaskResources.GetString(this.Metadata, error)));
                }
            }
            else
            {
                errors.Add(new Regex(DEF_ERROR_REGEX));
            }

            ignores = new List<Regex>();
            if (Metadata != null && Metadata.OutputParsing != null && Metadata.OutputParsing.Ignore != null)
            {
                foreach (string ignore in Metadata.OutputParsing.Ignore)
                {
                    ignores.Add(new Regex(Elrevia.Build.Tasks.Common.Metadata.TaskResources.GetString(this.Metadata, ignore)));
                }
            }
            else
            {
                // The default ignore pattern is the hint pattern, but hints are tested first, so
                // it only applies when a subclass overrides IsHint.
                ignores.Add(new Regex(DEF_HINT_REGEX));
            }

            platformDisplayMap = new Dictionary<Platform, string>();

            /* build specific named commands map */
            if (this.Metadata != null && this.Metadata.ExePath != null)
            {
                for (int i = 0; i < this.Metadata.ExePath.Length; ++i)
                {
                    PathToTool path = this.Metadata.ExePath[i];
                    // Entries with an empty path or platform, or an unknown platform name, are
                    // skipped; a second entry for the same platform makes Add throw.
                    if (path.Path != null && path.Platform != null &&
                        !path.Path.Equals("") && !path.Platform.Equals(""))
                    {
                        Platform plat = StringToPlatform(path.Platform);
                        if (plat != Platform.UnspecifiedPlatform)
                        {
                            platformDisplayMap.Add(plat, Path.GetFileNameWithoutExtension(path.Path));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Metadata used to run the task depends on the GenerateCommandLine build property
        /// </summary>
        public TaskMetadata Metadata
        {
            get
            {
                // Metadata registered for the tool name wins; otherwise it is loaded from
                // resources of the concrete task type.
                TaskMetadata retVal = MetadataManager.GetMetadata(this.ToolName);
                if (retVal == null)
                    retVal = MetadataManager.LoadFromResource(this.GetType());
                return retVal;
            }

        }

        protected virtual string ExePath
        {
            get
            {
                /* this should be overridden if we use the default ToolTask.Execute */
                return String.Empty;
            }
        }


        /// <summary>
        /// Main entry point called by msbuild.exe in Microsoft.Common.targets.
        /// Don't implement!
        /// </summary>
        /// <returns></returns>
        public override bool Execute()
        {
            IBDSHostObject hostObject = this.HostObject as IBDSHostObject;

            if (hostObject != null)
            {
                // Progress is shown only for real builds; a false reply from the host aborts the
                // task before the tool runs.
                if (KibitzTask == null || KibitzTask == "")
                {
                    // only show progress for build tasks

                    if (!hostObject.UpdateProgressDialog(4, "", 0, 0))
                        return false;
                }
            }

            /* process results and dump to IDE */
            this.YieldDuringToolExecution = true;
            // Outputs are resolved and the host notified after the tool has run, even when it
            // failed.
            bool success = base.Execute();

            ResolveOutputs();

            CallPostExecute(success);

            return success;
        }

        /// <summary>
        /// Notify IDE of post-execution status
        /// </summary>
        /// <param name="success"></param>
		protected void CallPostExecute(Boolean success)
		{
			IBDSHostObject hostObject = this.HostObject as IBDSHostObject;
			if (hostObject != null)
			{
				ITaskItem[] inputs = GetInputs();
				// With no inputs, the host is not told the compile finished.
				if (inputs != null && inputs.Length > 0)
				{
					// Inputs and outputs are sent as semicolon-joined item specs, e.g.
					// "a.pas;b.pas".
					string sources = "";

					foreach (ITaskItem item in inputs)
					{
						if (sources.Length > 0)
						{
							sources += ';';
						}
                        sources += item.ItemSpec;
					}
					string outputsStr = "";
					if (outputs != null && outputs.Count > 0)
					{
						foreach (ITaskItem item in outputs)
						{
							if (outputsStr.Length > 0)
							{
								outputsStr += ';';
							}
							outputsStr += item.ItemSpec;
						}
					}
					hostObject.PostCompile(sources, outputsStr, success);
				}
			}
		}

        /// <summary>
        /// Interface methods allowing external tasks to query for the returned callback object
        /// This method returns the callback object that the task uses to return warnings and errors as tasks.
        /// </summary>
        public ICallBackObject CallbackObject
        {
            get
            {
                IBDSHostObject hostObject = this.HostObject as IBDSHostObject;
                if (hostObject == null)
                {
                    return null;
                }
                return hostObject.CallbackObject;
            }

            set
            {
                IBDSHostObject hostObject = HostObject as IBDSHostObject;
                if (hostObject != null)
                {
                    hostObject.CallbackObject = value;
                }
            }
        }

        /// <summary>
        /// Fetches possible outputs from metadata
        /// xml params and adds to outputs list
        /// </summary>
        protected virtual void ResolveOutputs()
        {
            // Each output name must match a public property of type ITaskItem[] on the task; other
            // types make the cast throw.
            if ((Metadata == null) || (Metadata.Outputs == null))
            {
                return;
            }

            foreach (TaskParameter param in Metadata.Outputs)
            {
                PropertyInfo output = GetType().GetProperty(param.Name);
                if (output != null)
                {
                    ITaskItem[] res = (ITaskItem[])output.GetValue(this, null);
                    if (res != null)
                    {
                        outputs.AddRange(res);
                    }
                }
            }
        }

        /// <summary>
        /// Overridden by subclasses to supply the primary input
        /// </summary>
        /// <returns></returns>
        protected virtual ITaskItem[] GetInputsOverride()
        {
            return null;
        }

        protected virtual void ShowCommandLine(String message)
        {
            IBDSHostObject hostObject = this.HostObject as IBDSHostObject;
            if (hostObject != null)
            {
                string inputs = string.Empty;
                ITaskItem[] inputs0 = GetInputs();
                if (inputs0 != null)
                    foreach (ITaskItem item in inputs0)
                    {
                        if (inputs.Length > 0)
                            inputs += " ";
                        inputs += item.ItemSpec;
                    }

                hostObject.ShowCommandLine(DisplayName, message, inputs);
            }
        }

        /// <summary>
        /// The command is still logged normally and additionally shown in the host.
        /// </summary>
        protected override void LogToolCommand(string message)
        {
            base.LogToolCommand(message);
            ShowCommandLine(message);
        }


        /// <summary>
        /// Perform delegation to host for file timestamp compare if available
        /// </summary>
        /// <param name="fullFilename"></param>
        /// <returns></returns>
        public long GetFileNameTime(string fullFilename)
        {
            IBDSHostObject hostObject = this.HostObject as IBDSHostObject;
            if (hostObject != null)
                return hostObject.GetFileTime(fullFilename);
            else
            {
                // Without a host, the file system time is used; an IO failure yields 0, which
                // sorts as older than any real file.
                long retVal;
                try
                {
                    retVal = File.GetLastWriteTime(fullFilename).ToFileTime();
                }
                catch (System.IO.IOException)
                {
                    retVal = 0;
                }

                return retVal;

            }
        }

        /// <summary>
        /// convienience function for ITaskItem and FileInfo
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private long GetFileTime(ITaskItem item)
        {
            // Relative item specs are resolved against the current directory, not the project
            // directory.
            return GetFileNameTime(Path.GetFullPath(Path.Combine(Directory.GetCurrentDirectory(), item.ItemSpec)));
        }

        /// <summary>
        /// A kibitz run reports the command line instead of running the tool;
        /// ForceExecute always runs it
        /// </summary>
		protected override bool SkipTaskExecution()
        {
            IBDSHostObject hostObject = this.HostObject as IBDSHostObject;

            /* do a kibitz run instead of a real run */
            if (kibitzTask != null)
            {
                // The kibitz command line has options only; input parameters are not added.
                CommandLineBuilder cmdLine = new CommandLineBuilder();
                BeforeGetCommandLine(cmdLine);
                AddOptionString(cmdLine);
                AfterGetCommandLine(cmdLine);

                if (hostObject != null)
                {
                    hostObject.KibitzResult(kibitzTask, cmdLine.ToString());
                }
                else
                {
                    Log.LogMessage(cmdLine.ToString());
                }

                return true;
            }

            if (forceExecute)
            {
                return false;
            }

            /* Use default msbuild metadata relation */
            return base.SkipTaskExecution();
        }

        /// <summary>
        /// Returns true only when the line matched no category, so the caller logs it as plain
        /// text.
        /// </summary>
        private bool LogEventToOutput(TaskLoggingHelper log, string line)
        {
            MessageInfo message = new MessageInfo();

            /* test for errors, then warnings. if neither, output as-is */
            if (IsError(line, message))
            {
                log.LogError(
                    message.Subcategory,
                    message.ErrorCode,
                    message.HelpKeyword,
                    message.File,
                    message.LineNumber,
                    message.ColumnNumber,
                    message.EndLineNumber,
                    message.EndColumnNumber,
                    message.Message.Length == 0 ? line : message.Message
                    );
                /* Count only errors not expecting the host to have a count method */
                if (this.Metadata.OutputParsing != null && this.Metadata.OutputParsing.ReportCountsToIDE && this.HostObject as IBDSHostObject != null)
                    (this.HostObject as IBDSHostObject).IncErrorCount();

                return false;
            }
            else if (IsWarning(line, message))
            {
                log.LogWarning(
                    message.Subcategory,
                    message.ErrorCode,
                    message.HelpKeyword,
                    message.File,
                    message.LineNumber,
                    message.ColumnNumber,
                    message.EndLineNumber,
                    message.EndColumnNumber,
                    message.Message.Length == 0 ? line : message.Message
                    );
                /* Count only errors not expecting the host to have a count method */
                if (this.Metadata.OutputParsing != null && this.Metadata.OutputParsing.ReportCountsToIDE && this.HostObject as IBDSHostObject != null)
                    (this.HostObject as IBDSHostObject).IncWarningCount();
                return false;
            }
            else if (IsHint(line, message))
            {
                log.LogWarning(
                    GlobalResources.GetString("strHint"),
                    message.ErrorCode,
                    message.HelpKeyword,
                    message.File,
                    message.LineNumber,
                    message.ColumnNumber,
                    message.EndLineNumber,
                    message.EndColumnNumber,
                    message.Message.Length == 0 ? line : message.Message
                    );
                /* Count only errors not expecting the host to have a count method */
                if (this.Metadata.OutputParsing != null && this.Metadata.OutputParsing.ReportCountsToIDE && this.HostObject as IBDSHostObject != null)
                    (this.HostObject as IBDSHostObject).IncHintCount();
                return false;
            }
            else if (ShouldIgnore(line))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Emits build messages to the log
        /// </summary>
        /// <param name="singleLine"></param>
        /// <param name="messageImportance"></param>
        protected override void LogEventsFromTextOutput(string singleLine, MessageImportance messageImportance)
        {
            bool logLine = true;
            // Without metadata no classification happens and every line is logged as plain text.
            if (this.Metadata != null)
            {
                logLine = LogEventToOutput(this.Log, singleLine);
            }

            if (logLine)
            {
                this.Log.LogMessage(messageImportance, singleLine);
            }
        }

        /// <summary>
        /// We only provide an init method for the QUAVABEX HostObject interface; the generic
        /// interface is allowed to from base class method
        /// </summary>
        /// <returns></returns>
		protected override HostObjectInitializationStatus InitializeHostObject()
		{
			IBDSHostObject hostObject = this.HostObject as IBDSHostObject;
			// ForceExecute runs the external tool even when a host is attached.
			if ((hostObject == null) || ForceExecute)
			{
                /* indicate we're not using tool host */
                return HostObjectInitializationStatus.UseAlternateToolToExecute;
			}
			else
			{
                return HostObjectInitializationStatus.UseHostObjectToExecute;
			}
		}

        /// <summary>
        /// Cached on first use; an empty prefix is cached as "" so metadata is not queried again.
        /// </summary>
        private string PropertyPrefix()
        {
            if (this.propertyPrefix == null)
            {
                if (this.Metadata != null && this.Metadata.PropertyPrefix != null)
                {
                    this.propertyPrefix = this.Metadata.PropertyPrefix;
                }
                else
                {
                    this.propertyPrefix = "";
                }
            }
            return this.propertyPrefix;
        }
        protected virtual void AddOptionString(CommandLineBuilder b)
        {
            if (this.Metadata != null)
            {
                /* get option string from metadata */
                Dictionary<String, Option> opts = this.Metadata.GetOptions();
                foreach (KeyValuePair<String, Option> kvp in opts)
                {
                    kvp.Value.AppendCommandLineSwitch(this, b);
                }
            }
        }

        protected virtual void AddParamString(CommandLineBuilder b)
        {
            if (this.Metadata != null)
            {
                // The separator is appended only between inputs; an excluded last input can leave
                // a trailing separator.
                for (int i = 0; i < this.Metadata.Inputs.Length; ++i)
                {
                    if (!this.Metadata.Inputs[i].ExcludeFromCommandLine)
                    {
                        this.Metadata.Inputs[i].AppendCommandLineSwitch(this, b);
                        if (this.Metadata.InputSeparator != null && i < this.Metadata.Inputs.Length - 1)
                        {
                            b.AppendSwitch(this.Metadata.InputSeparator);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Create a specialized command line builder
        /// </summary>
        /// <returns></returns>
		protected virtual CommandLineBuilder CreateCommandLineBuilder()
		{
			return new CommandLineBuilder();
		}

        protected virtual string GetCommandLine()
        {
            CommandLineBuilder b = CreateCommandLineBuilder();
            BeforeGetCommandLine(b);
            AddOptionString(b);
            AddParamString(b);
            AfterGetCommandLine(b);

            return b.ToString();
        }


        protected virtual void BeforeGetCommandLine(CommandLineBuilder b)
        {
        }

        protected virtual void AfterGetCommandLine(CommandLineBuilder b)
        {
        }

        /// <summary>
        /// Caller is just checking for tasks that should do pre-build
        /// checks and save them for Execute method.
        /// </summary>
        /// <returns></returns>
        protected bool Kibitzing()
        {
            return HostObject != null &&
                this.kibitzTask != null &&
                !kibitzTask.Equals("");
        }


        /********************
         * Overrides for generating command line files
         * *************************************/

        /// <summary>
        /// Define the encoding to be used for the temporary response file; IDE uses
        /// UTF-8.
        /// </summary>
        protected override Encoding ResponseFileEncoding
        {
            get { return Encoding.UTF8; }
        }

        /// <summary>
        /// Create a command line for compiling or use a response file, when the command line
        /// is too long and the metadata defines a response file switch
        /// </summary>
        /// <returns></returns>
        protected override string GenerateCommandLineCommands()
        {
            // Once the line reaches MAX_CMD_LEN (31744) and a response file switch exists, the
            // whole line moves to the response file and the direct command line is empty.
            this.cmdLine = GetCommandLine();
            if (cmdLine != null && cmdLine.Length >= MAX_CMD_LEN && this.Metadata != null
                && this.Metadata.ResponseFileSwitch != null && this.Metadata.ResponseFileSwitch.Length > 0)
            {
                this.usingResponseFile = true;
                return string.Empty;
            }

            return this.cmdLine;
        }

        protected override string GenerateResponseFileCommands()
        {
            if (!this.usingResponseFile)
            {
                return string.Empty;
            }
            return this.cmdLine;
        }

        protected override string GetResponseFileSwitch(string responseFilePath)
        {
            if (this.Metadata != null && this.Metadata.ResponseFileSwitch != null && this.Metadata.ResponseFileSwitch.Length > 0)
            {
                // The path is quoted so spaces in the temp path survive, e.g. "@" + "C:\\t\\x.rsp"
                // gives @"C:\t\x.rsp".
                return this.Metadata.ResponseFileSwitch + '"' + responseFilePath + '"';
            }
            else
            {
                return base.GetResponseFileSwitch(responseFilePath);
            }
        }

        protected override MessageImportance StandardOutputLoggingImportance
        {
            get
            {
                // ShowStdOut raises tool stdout to Normal so it appears in default verbosity logs.
                if (!verbose)
                {
                    return base.StandardOutputLoggingImportance;
                }
                return MessageImportance.Normal;
            }
        }

        #region Regexp handler for output

        /// <summary>
        /// Pattern for capturing warnings and errors
        /// </summary>
        static string DEF_WARNING_REGEX = @"^Warning:\s+.*";
        /// <summary>
        /// Alternation binds loosely: this matches any line starting with "Error" or any line
        /// containing "Fatal:" followed by whitespace.
        /// </summary>
        static string DEF_ERROR_REGEX = @"^Error|Fatal:\s+.*";
        static string DEF_HINT_REGEX = @"^Hint:\s+.*";

        /// <summary>
        /// Named groups whose name equals a MessageInfo property fill it by reflection; unnamed
        /// groups are numbers and match no property.
        /// </summary>
        private bool Matches(string text, Regex expr, MessageInfo message)
        {
            string[] names = expr.GetGroupNames();
            /* match and search for n => subcategory group */
            Match m = expr.Match(text);

            /* This method is also used to just do group name matching without a message to fill in */
            if (m.Success && message != null)
            {
                /* use reflection to fill in message properties that we fancy */
                Type t = message.GetType();

                /* find properties */
                int[] groups = expr.GetGroupNumbers();
                foreach (int number in groups)
                {
                    // Group names are indexed by group number, which holds only while named groups
                    // follow unnamed ones in numbering order.
                    PropertyInfo prop = t.GetProperty(names[number]);
                    int intVal = 0;

                    if (prop != null)
                    {
                        if (prop.PropertyType == typeof(System.Int32))
                        {
                            if (Int32.TryParse(m.Groups[number].Value, out intVal))
                            {
                                prop.SetValue(message, intVal, null);
                            }
                        }
                        else if (prop.PropertyType == typeof(System.String))
                        {
                            prop.SetValue(message, m.Groups[number].Value, null);
                        }
                    }
                }
            }
            return m.Success;
        }

        /// <summary>
        /// Called to test if a line of output is a warning line. Default
        /// implementation uses regexp, but subclasses can override. Should
        /// initialize the result with any metadata fields that match.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public virtual bool IsWarning(string text, MessageInfo message)
        {
            foreach (Regex expr in warns)
            {
                if (Matches(text, expr, message))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Fatal errors may use the same format as warnings but have a different
        /// message type.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public virtual bool IsError(string text, MessageInfo message)
        {
            foreach (Regex expr in errors)
            {
                if (Matches(text, expr, message))
                {
                    return true;
                }
            }

            return false;
        }

        public virtual bool IsHint(string text, MessageInfo message)
        {
            foreach (Regex expr in hints)
            {
                if (Matches(text, expr, message))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Matching is done without a message, so ignore patterns only need to match, not capture.
        /// </summary>
        public virtual bool ShouldIgnore(string text)
        {
            foreach (Regex expr in ignores)
            {
                if (Matches(text, expr, null))
                {
                    return true;
                }
            }

            return false;
        }
        #endregion
    }
}
