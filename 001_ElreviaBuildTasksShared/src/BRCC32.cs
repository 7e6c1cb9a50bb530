using System;
using System.Collections.Generic;
using System.Resources;
using System.ComponentModel;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
using Elrevia.Globalization;
using Elrevia.Build.Tasks;
using Elrevia.Build.Tasks.Common;

namespace Elrevia.Build.Tasks.Shared
{
	//----------------------
	public class BRCC32 : CommandLineTask
	{
        public static string TaskName = "brcc32";
        public static string MetadataLocation = "brcc32task.xml";

		private ITaskItem[] Compile_Field;
		private ITaskItem[] RcCompile_Field;
		private ITaskItem[] ResFiles_Field;
		private string CompilerToUse_Field = "brcc";
		private string Language_Field;
		private string ResponseFilename_Field = "";
		private string CodePage_Field;
		private string UserSuppliedOptions_Field;
		private Boolean DeleteIncludePath_Field;
		private Boolean Verbose_Field;
		private Boolean EnableMultiByte_Field;
		private string Defines_Field;
		private string OutputDir_Field;
		private string IncludePath_Field;

		public BRCC32()
		{
			// Forces the base class to pass options through temporary files instead of the command
			// line.
			this.alwaysUseTempFiles = true;
		}

		protected override string ExePath
		{
            get
            {
                // Only the exact, case-sensitive value "rc" picks cgrc.exe; any other value,
                // including "brcc" or "RC", falls back to brcc32.exe.
                if (CompilerToUse.Equals("rc"))
                    return "%QUAVABEX%\\bin\\cgrc.exe";
                else
                    return "%QUAVABEX%\\bin\\brcc32.exe";
			}
		}

		/// <summary>
		/// Compile wins over RcCompile when both are set; RcCompile is used only when Compile is
		/// null, so the two lists are never merged here.
		/// </summary>
		protected override ITaskItem[] GetInputsOverride()
		{
			if (this.Compile == null)
				return RcCompile;

			return this.Compile;
		}

		protected override void AddOptionString(CommandLineBuilder b)
		{
			base.AddOptionString(b);
			b.AppendSwitchUnquotedIfNotNull("", UserSuppliedOptions);
		}

        protected override void AfterGetCommandLine(CommandLineBuilder b)
        {
            // The -fo switch names a single output file, so it is added only when exactly one
            // ResFiles item is given; with zero or several items the compiler picks its own output
            // name.
            if (this.ResFiles != null && this.ResFiles.Length == 1)
            {
                b.AppendSwitchIfNotNull(@"-fo", this.ResFiles, ";");
            }
        }

		public override Boolean IsWarning(string text, MessageInfo message)
		{
			// Messages without a file are attributed to the first input file, so with several
			// inputs a fileless message may point at the wrong one.
			Boolean ret = base.IsWarning(text, message);

			if (ret && this.GetInputsOverride() != null && this.GetInputsOverride().Length > 0)
			{
				if (message.File == null || message.File.Equals(""))
					message.File = this.GetInputsOverride()[0].ItemSpec;
			}

			return ret;
		}

        public override Boolean IsError(string text, MessageInfo message)
        {
            Boolean ret = base.IsError(text, message);

            if (ret && this.GetInputsOverride() != null && this.GetInputsOverride().Length > 0)
            {
                if (message.File == null || message.File.Equals(""))
                    message.File = this.GetInputsOverride()[0].ItemSpec;
            }

            return ret;
        }

        public override Boolean IsHint(string text, MessageInfo message)
        {
            Boolean ret = base.IsHint(text, message);

            if (ret && this.GetInputsOverride() != null && this.GetInputsOverride().Length > 0)
            {
                if (message.File == null || message.File.Equals(""))
                    message.File = this.GetInputsOverride()[0].ItemSpec;
            }

            return ret;
        }

		protected override string ToolName
		{
			get
			{
				return TaskName;
			}
		}

		protected override string DisplayName
		{
			get
			{
				if (platformDisplayMap.ContainsKey(platformEnum))
					return platformDisplayMap[platformEnum];
				else
					return TaskName;
			}
		}

		/// <summary>
		/// Expands %QUAVABEX% from the process environment; if QUAVABEX is unset the literal "%QUAVABEX%" stays in
		/// the path and the tool will not be found.
		/// </summary>
		protected override string GenerateFullPathToTool()
		{
			return System.Environment.ExpandEnvironmentVariables(this.ExePath);
		}

		protected override ITaskItem[] GetInputs()
		{
			// The inputs are cached on first call, so changes to Compile or RcCompile after that
			// are not seen.
			if (this.inputProperties == null)
			{
				this.inputProperties = this.GetInputsOverride();
				// This fallback only runs when both Compile and RcCompile are null, so the list it
				// builds is always empty.
				if (this.inputProperties == null)
				{
					List<ITaskItem> l = new List<ITaskItem>();
					if (Compile != null)
					{
						foreach (ITaskItem item in Compile)
						{
							l.Add(item);
						}
					}
					if (RcCompile != null)
					{
						foreach (ITaskItem item in RcCompile)
						{
							l.Add(item);
						}
					}

					inputProperties = l.ToArray();
				}
			}

			return this.inputProperties;
		}

		// Any .rc files that are to being compiled a resource file
		public ITaskItem[] Compile
		{
			get
			{
				return this.Compile_Field;
			}
			set
			{
				this.Compile_Field = value;
			}
		}

		// Any .rc files that are to being compiled a resource file
		public ITaskItem[] RcCompile
		{
			get
			{
				return this.RcCompile_Field;
			}
			set
			{
				this.RcCompile_Field = value;
			}
		}

		// Compiled resource file
		[Output]
		public ITaskItem[] ResFiles
		{
			get
			{
				return this.ResFiles_Field;
			}
			set
			{
				this.ResFiles_Field = value;
			}
        }

		// Which compiler to use: brcc or rc.  rc is a superset of brcc
		public string CompilerToUse
		{
			get
			{
				return this.CompilerToUse_Field;
			}
			set
			{
				this.CompilerToUse_Field = value;
			}
		}

		// The language of the resources
		public string Language
		{
			get
			{
				return this.Language_Field;
			}
			set
			{
				this.Language_Field = value;
			}
		}

		public string ResponseFilename
		{
			get
			{
				return this.ResponseFilename_Field;
			}
			set
			{
				this.ResponseFilename_Field = value;
			}
		}

		// Use the code page specified in a numbered PID resource.
		public string CodePage
		{
			get
			{
				return this.CodePage_Field;
			}
			set
			{
				this.CodePage_Field = value;
			}
		}

		// Other brcc32 command line options not handled by this task.
		public string UserSuppliedOptions
		{
			get
			{
				return this.UserSuppliedOptions_Field;
			}
			set
			{
				this.UserSuppliedOptions_Field = value;
			}
		}

		// Remove the INCLUDE path from the environment
		public Boolean DeleteIncludePath
		{
			get
			{
				return this.DeleteIncludePath_Field;
			}
			set
			{
				this.DeleteIncludePath_Field = value;
			}
		}

		// Turn on verbose mode
		public Boolean Verbose
		{
			get
			{
				return this.Verbose_Field;
			}
			set
			{
				this.Verbose_Field = value;
			}
		}

		// If TRUE pass the -WM switch to the compiler
		public Boolean EnableMultiByte
		{
			get
			{
				return this.EnableMultiByte_Field;
			}
			set
			{
				this.EnableMultiByte_Field = value;
			}
		}

		// Defines to pass to the preprocessor
		public string Defines
		{
			get
			{
				return this.Defines_Field;
			}
			set
			{
				this.Defines_Field = value;
			}
		}

		// Directory in which to place the resulting .res file
		public string OutputDir
		{
			get
			{
				return this.OutputDir_Field;
			}
			set
			{
				this.OutputDir_Field = value;
			}
		}

		// List of paths to include for header file search
		public string IncludePath
		{
			get
			{
				return this.IncludePath_Field;
			}
			set
			{
				this.IncludePath_Field = value;
			}
		}   
	}
}
