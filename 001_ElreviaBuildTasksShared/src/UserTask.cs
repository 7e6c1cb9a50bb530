/*
 * Runs a command through MSBuild's Exec task. When the command is logged and the host object
 * implements IBDSHostObject, it also passes the task's Name, the command and Filename to
 * ShowCommandLine.
 */
using Microsoft.Build.Framework;
using Microsoft.Build.Tasks;
using Microsoft.Build.Utilities;

namespace  Elrevia.Build.Tasks.Shared
{
	public class UserTask :  Exec
	{
		private string name;
		private string filename;

		[Required]
		public string Name 
		{
			get { return name;}
			set {name = value;}
		}
		public string Filename 
		{
			get { return filename;}
			set {filename = value;}
		}
		
		protected override HostObjectInitializationStatus InitializeHostObject()
		{
			return HostObjectInitializationStatus.UseAlternateToolToExecute;
		}
	
		protected override void LogToolCommand(string message)
		{
			// Base logging runs first, so the command is still logged when there is no host
			// object.
			base.LogToolCommand(message);
			Elrevia.Build.Tasks.Common.IBDSHostObject ibds = HostObject as Elrevia.Build.Tasks.Common.IBDSHostObject;
			if (ibds != null)
			  ibds.ShowCommandLine(Name, Command, filename);
		}
	}
}
