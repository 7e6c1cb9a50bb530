/*
 * An MSBuild task that raises the build number stored in a project file for one configuration and
 * platform. Execute first splits KeysString into keys. When an IBDSHostObject host is attached,
 * Execute passes the increment to it. Otherwise IncrementNumber loads the project with the legacy
 * Engine API and finds the BuildConfiguration item whose Include matches Configuration. From that
 * item's Key metadata and the platform it builds a property-group condition, then rewrites
 * VerInfo_Build and VerInfo_Keys in the matching groups and saves the file. SetVerInfoKeys reads
 * the buildNumber field, so it only gives the right number after IncrementNumber has set it.
 */
using System;
using Microsoft.Build.BuildEngine;
using Microsoft.Build.Utilities;

using Elrevia.Build.Tasks.Common;

namespace Elrevia.Build.Tasks.Shared {
  public class IncrementBuildNumber : Task {
    private ushort buildNumber;
    private string projectfilename;
    private string platform;
    private string configuration;
    private string keysString;
    private string[] keys;

    protected IBDSHostObject quavabexHost;

    [Microsoft.Build.Framework.Required]
    public string ProjectFileName {
      get { return projectfilename; }
      set { projectfilename = value; }
    }

    public string Platform {
      get { return platform; }
      set { platform = value; }
    }

    public string Configuration {
      get { return configuration; }
      set { configuration = value; }
    }

    public string KeysString {
      get { return keysString; }
      set { keysString = value; }
    }

    private void BuildKeys() {
      if (keysString != null)
        keys = keysString.Split(';');
      else
        keys = null;
    }

    public override bool Execute() {
      BuildKeys();

      bool ret = true;

      // With this host attached, the project file is neither loaded nor saved here, and the task
      // reports success no matter what the host does.
      quavabexHost = HostObject as IBDSHostObject;
      if (quavabexHost != null) {
        quavabexHost.IncBuildNumber(projectfilename, platform, configuration);
        return ret;
      }

      try {
        if (IncrementNumber() == true)
          Log.LogMessage(Microsoft.Build.Framework.MessageImportance.Normal, "The build number has been incremented to " + 
            buildNumber + 
            ". Configuration [" +
            configuration +
            "-" +
            platform +
            "]");
        else
          Log.LogMessage(Microsoft.Build.Framework.MessageImportance.High, "Failed to increment Build Number. Check the project configuration.");
      } catch (Exception e) {
        // Only exceptions from creating the Engine or Project land here, because those lines sit
        // outside IncrementNumber's own try. Failures inside that try log and return false, and
        // the task still returns true.
        Log.LogErrorFromException(e);
        Log.LogMessage(Microsoft.Build.Framework.MessageImportance.High, "Failed to increment Build Number. An error ocurred.");
        ret = false;
      }

      return ret;
    }

    private bool IncrementNumber() {
      Engine engine = new Engine(AppDomain.CurrentDomain.BaseDirectory);
      Project project = new Project(engine);

      string condition = "";
      bool wasincremented = false;

      try {

        project.Load(projectfilename);

        //Craft the condition. Get the target platform associated with the Configuration Manager Configurations.
        foreach (BuildItemGroup ig in project.ItemGroups) {
          foreach (BuildItem bi in ig) {
            if (bi.Name.Equals("BuildConfiguration", StringComparison.OrdinalIgnoreCase))
              if (bi.Include.Equals(configuration, StringComparison.OrdinalIgnoreCase)) {
                condition = bi.GetMetadata("Key") + "_" + platform;
              }
          }
        }
        //This is the condition we want to locate in the project file.
        //$(Cfg_1_Android32)!=''
        condition = "'$(" + condition + ")'!=''";

        foreach (BuildPropertyGroup pg in project.PropertyGroups) {

          // This is an exact, case-sensitive string comparison, so any difference in spacing or
          // quoting in the file means the group is skipped.
          if (pg.Condition.Equals(condition)) {

            foreach (BuildProperty prop in pg) {
              if (prop.Name.Equals("VerInfo_Build", StringComparison.OrdinalIgnoreCase)) {
                wasincremented = true;
                // For example, "41" becomes 42. In an unchecked context 65535 wraps to 0, which
                // makes the method return false. A non-numeric value throws and is caught below.
                buildNumber = (ushort)(ushort.Parse(prop.Value) + 1);
              }
            }
            // VerInfo_Keys is rewritten only when the group already has it.
            if (wasincremented) {
              foreach (BuildProperty prop in pg) {
                if (prop.Name.Equals("VerInfo_Build", StringComparison.OrdinalIgnoreCase)) 
                  prop.Value = buildNumber.ToString();

                if (prop.Name.Equals("VerInfo_Keys", StringComparison.OrdinalIgnoreCase))
                  prop.Value = SetVerInfoKeys();
              }
            } else { // there is no VerInfo_Build yet.
              // A matching group without VerInfo_Build starts at 1 and gets both properties added.
              buildNumber = 1;
              pg.AddNewProperty("VerInfo_Build", buildNumber.ToString());
              pg.AddNewProperty("VerInfo_Keys", SetVerInfoKeys());
            }
          }
        }

        project.Save(projectfilename);

        // Zero means no group matched or the number wrapped around.
        return buildNumber > 0 ? true : false;
      } catch (Exception e) {
        Log.LogErrorFromException(e);
        return false;
      }
    }

    string SetVerInfoKeys() {
      string versionKeys = "";
      string theVersionString = "";

      if (keys != null) {
        foreach (string s in keys) {
          string[] kv = s.Split('=');
          if (kv.Length < 2)
            continue;

          if (string.Compare(kv[0], "FileVersion", ignoreCase: true) == 0) {
            string[] sl = kv[1].Split('.');
            theVersionString = sl[0] + "." + sl[1] + "." + sl[2] + "." + buildNumber.ToString();
            kv[1] = theVersionString;
          }
          else if(string.Compare(kv[0], "CFBundleVersion", ignoreCase: true) == 0) {
            string[] sl = kv[1].Split('.');
            theVersionString = sl[0] + "." + sl[1] + "." + buildNumber.ToString();
            kv[1] = theVersionString;
          }

          versionKeys = versionKeys + kv[0] + "=" + kv[1] + ";";
        }

        // Removes the trailing ';' added after the last entry.
        return versionKeys.Length > 0 ? versionKeys.Substring(0, versionKeys.Length - 1) : "";
      }

      return "";
    }
  }           
}
