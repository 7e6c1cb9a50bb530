/*
 * Keeps one process-wide DelphiInterop host bridge in a static field and forwards dialogs, macro
 * expansion, messages, help and build-configuration notices to it. setInterop must be called
 * before any of these reach the host. While the field is null, the dialog returns null, macro
 * expansion falls back to environment variables, and the notifications do nothing.
 */
namespace com.elrevia.cbuilder
{
	using System;
	using com.elrevia.cbuilder.build.config;
	using com.elrevia.cbuilder.node;
	
	public class Interop
	{
		static private DelphiInterop dinterop;
		
		private Interop()
		{
		}
		
		public static void  setInterop(DelphiInterop interop)
		{
			dinterop = interop;
		}
		
		public static DelphiInterop getInterop()
		{
			return dinterop;
		}
		
		public static System.String showDelphiOrderedListDialog(System.String values, System.String caption, System.String description, bool isDirList, bool allowBrowsing, System.String filter, System.String baseDir)
		{
			if (dinterop != null)
			{
				return dinterop.showDelphiOrderedListDialog(values, caption, description, isDirList, allowBrowsing, filter, baseDir);
			}
			return null;
		}
		
		public static System.String expandMacros(System.String str)
		{
			// Without a host, only environment-variable references such as %PATH% are expanded,
			// and any host-specific macros are left as written.
			return dinterop == null?System.Environment.ExpandEnvironmentVariables(str):dinterop.expandMacros(str);
		}
		
		public static void  outputMessage(System.String message)
		{
			if (dinterop != null)
			{
				dinterop.outputMessage(message);
			}
		}
		
		public static void  showHelp(System.String helpContext)
		{
			if (dinterop != null)
			{
				dinterop.showHelp(helpContext);
			}
		}
		
		public static void  buildConfigurationCreated(IBuildConfiguration newConfig, INode project)
		{
			if (dinterop != null)
			{
				dinterop.buildConfigurationCreated(newConfig, project);
			}
		}
	}
}
