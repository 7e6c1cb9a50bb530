/*
 * An MSBuild task that reports Result under ID. It passes them to an attached IBDSHostObject
 * through KibitzResult or, without one, logs "ID=Result". It always returns true.
 */
using Microsoft.Build.Utilities;
using Elrevia.Build.Tasks.Common;

namespace Elrevia.Build.Tasks.Shared {
  public class QUAVABEXCallback : Task {
    private string id;
    private string result;

    [Microsoft.Build.Framework.Required]
    public string ID {
      get { return id; }
      set { id = value; }
    }

    public string Result {
      get { return result; }
      set { result = value; }
    }

    public override bool Execute() {
      IBDSHostObject host = HostObject as IBDSHostObject;
      if (host != null) 
        host.KibitzResult(id, Result);
      else
        Log.LogMessage("{0}={1}", id, Result);
      return true;
    }
  }
}
