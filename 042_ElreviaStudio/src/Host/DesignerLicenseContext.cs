/*
 * Design-time license context that forwards service lookups to the project as an
 * IOTAServiceProvider; once Dispose drops the project, every lookup returns null.
 */
using System;
using System.ComponentModel.Design;

using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Host
{
	public class DesignerLicenseContext : DesigntimeLicenseContext, IDisposable
	{
		private IOTAProject project;

		public DesignerLicenseContext(IOTAProject project)
		{
			this.project = project;
		}

		#region IDisposable Members

		public void Dispose()
		{
			this.project = null;
		}

		#endregion

		#region LicenseContext Members

		public override object GetService(Type type)
		{
			if (this.project != null)
				return ((IOTAServiceProvider)project).GetService(type);
			
			return null;
		}

		#endregion

	}
}
