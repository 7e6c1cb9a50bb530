/*
 * Supplies a task factory named "brcc32": its metadata comes from an embedded XML resource, and
 * each CreateTask call returns a new BRCC32.
 */
using System.IO;
using Elrevia.Build.Tasks.Common;
using Elrevia.Build.Tasks.Common.Metadata;
using Microsoft.Build.Framework;

namespace Elrevia.Build.Tasks.Shared
{
	public class BRCC32Factory : TaskFactory
	{
		public override string Name
		{
			get { return "brcc32"; }
		}

		protected override Stream MetadataStream()
		{
			System.Reflection.Assembly me = System.Reflection.Assembly.GetExecutingAssembly();
			// Yields null if no resource has this name.
			return me.GetManifestResourceStream("Elrevia.Build.Tasks.Shared.brcc32task.xml");
		}
		public override BaseTask CreateTask()
		{
			return new BRCC32();
		}
	}
}
