/*
 * An MSBuild task that logs a localized, formatted message through a wrapped Message task. Execute
 * treats FormatString as a resource key and keeps the original text when no non-empty resource
 * exists. It fills the placeholders from Arg0 to Arg3, then runs the inner task with this task's
 * engine, host object and importance.
 */
using System.Collections.Generic;
using System.Text;
using Microsoft.Build.Tasks;
using Elrevia.Globalization;

namespace Elrevia.Build.Tasks.Shared {
  public class MessageMap : Microsoft.Build.Utilities.Task {
    private Message messageTask = new Message();
    private string importance = "Normal";
    private string text = "";

    private static ResourceStringManager rm =
      new ResourceStringManager("Elrevia.Build.Tasks.Shared.ResourceStrings", typeof(MessageMap).Assembly);

    public override bool Execute() {
      messageTask.BuildEngine = BuildEngine;
      messageTask.HostObject = HostObject;
      messageTask.Importance = importance;
      // The resolved string overwrites the text field, so a second Execute on the same instance
      // looks up the already localized text.
      string localtext = rm.GetString(text);
      if (localtext != null && localtext.Length > 0)
        text = localtext;

      // Null arguments are skipped, so later ones shift down. With Arg0 null and Arg1 "x", "{0}"
      // gets "x", and a "{1}" in the text makes string.Format throw.
      List<string> args = new List<string>();
      if (arg0 != null) args.Add(arg0);
      if (arg1 != null) args.Add(arg1);
      if (arg2 != null) args.Add(arg2);
      if (arg3 != null) args.Add(arg3);

      string message = string.Format(text, args.ToArray());

      messageTask.Text = message;
      return messageTask.Execute();
    }

    public string Importance {
      get { return importance; }
      set { importance = value; }
    }

    public string FormatString {
      get { return text; }
      set { text = value; }
    }

    private string arg0;
    private string arg1;
    private string arg2;
    private string arg3;

    public string Arg0 {
      get { return arg0; }
      set { arg0 = value; }
    }

    public string Arg1 {
      get { return arg1; }
      set { arg1 = value; }
    }

    public string Arg2 {
      get { return arg2; }
      set { arg2 = value; }
    }

    public string Arg3 {
      get { return arg3; }
      set { arg3 = value; }
    }

  }
}
