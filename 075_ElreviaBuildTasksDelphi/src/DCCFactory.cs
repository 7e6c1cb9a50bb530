using System.IO;
using System.Reflection;

using Elrevia.Build.Tasks.Common;
using Elrevia.Build.Tasks.Common.Metadata;

namespace Elrevia.Build.Tasks.Delphi
{
  /// <summary>
  /// Factory for DCC tasks
  /// </summary>
  public class DCCFactory : TaskFactory
  {
    /// <summary>
    /// The task name
    /// </summary>
    public override string Name
    {
      get { return "dcc"; }
    }

    /// <summary>
    /// This returns the metadata file
    /// </summary>
    protected override Stream MetadataStream()
    {
      Assembly         a       = Assembly.GetExecutingAssembly();
      // The name must match the embedded resource's manifest name exactly (default namespace plus
      // file name); a mismatch returns null instead of throwing.
      return a.GetManifestResourceStream( "Elrevia.Build.Tasks.Delphi.dcctask.xml");
    }

    /// <summary>
    /// returns a new copy of the task
    /// </summary>
    public override BaseTask CreateTask()
    {
        // Each call builds a fresh instance, so tasks never share state between invocations.
        return new DCC();
    }
  }
} // NS
