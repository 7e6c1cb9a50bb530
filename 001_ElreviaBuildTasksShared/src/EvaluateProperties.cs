/*
 * Builds the given targets on the loaded project, then reports evaluated properties as one string.
 * It overrides the build step that the base task runs after loading the project.
 */
using System;
using System.Collections.Generic;
using Microsoft.Build.BuildEngine;
using Microsoft.Build.Utilities;
using Microsoft.Build.Framework;

namespace Elrevia.Build.Tasks.Shared
{
	 public class EvaluateProperties : InvokeMSBuild
	 {
		  private string propertyNames = "";
		  private string propertyValues = "";

		  public string PropertyNames
		  {
				get { return propertyNames; }
				set { propertyNames = value; }
		  }

		  [Output]
		  public string PropertyValues
		  {
				get { return propertyValues; }
				set { propertyValues = value; }
		  }

		  protected override bool DoExecute()
		  {
				List<String> targetsList = new List<string>();
				char[] charsToTrim = { '\r', '\n', ' ' };
				foreach (string target in this.Targets.Split(';'))
				{
					 string trimmedTarget = target.Trim(charsToTrim);
					 // Blank entries and stray line breaks or spaces around target names are
					 // dropped, so "A;\r\n B;" builds A and B.
					 if (!trimmedTarget.Equals(""))
					 	targetsList.Add(trimmedTarget);
				}
				// If the build fails, false is returned and PropertyValues stays as it was.
				if (!project.Build(targetsList.ToArray()))
					 return false;
				if (propertyNames.Length == 0)
				{
					 // get ALL the evaluated properties
					 foreach (BuildProperty prop in project.EvaluatedProperties)
					 {
						  // Each property adds "name|value|", so two properties give "A|1|B|2|".
						  this.propertyValues += (String.Format("{0}|{1}|", prop.Name, prop.FinalValue));
					 }
				}
				else
				{
					 // evaluated only specified properties
					 string[] names = this.propertyNames.Split(';', '.');
					 // Names are split on both ';' and '.', and each piece is looked up
					 // separately.
					 foreach (string name in names)
					 {
						  this.propertyValues += (String.Format("{0}|{1}|", name, project.GetEvaluatedProperty(name)));
					 }
				}

				return true;

		  }
	 }
}
