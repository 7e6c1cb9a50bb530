using System;
using System.IO;
using System.Resources;
using System.Text;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
namespace Elrevia.Build.Tasks.Shared
{
	/**
	 * This task generates the service constants include file for Android.
	 */
	public class GenAndroidServiceIncludeFile : Microsoft.Build.Utilities.Task
	{
		private const string cComment = "// (DO NOT EDIT: machine generated template)";
		private const string cFuncPrefixConst = "FuncPrefix = 'Java_com_branetec_services_%s_';";
		private const string cLibNameConst = "LibName = 'lib%s.so';";

		private ITaskItem outputfile;
		private string projectDir, projectName, serviceName;

		[Required]
		public ITaskItem OutputFile
		{
			get
			{
				return outputfile;
			}
			set
			{
				outputfile = value;
			}
		}
		public string ProjectDir
		{
			get
			{
				return projectDir;
			}
			set
			{
				projectDir = value;
			}
		}
		public string ProjectName
		{
			get
			{
				return projectName;
			}
			set
			{
				projectName = value;
			}
		}
		public string ServiceName
		{
			get
			{
				return serviceName;
			}
			set
			{
				serviceName = value;
			}
		}

		public override Boolean Execute()
		{
			StringBuilder sb;
			StreamWriter wrtr;
			
			sb = new StringBuilder();
			sb.AppendLine(cComment);
			sb.AppendLine("const");
			sb.AppendLine("\t" + cFuncPrefixConst.Replace("%s", serviceName));
			sb.AppendLine("\t" + cLibNameConst.Replace("%s", projectName));
			
			// create the file
			wrtr = new StreamWriter(this.OutputFile.ItemSpec, false);
			wrtr.Write(sb);
			wrtr.Close();
			wrtr = null;
			
			return true;
		}
	}
}
