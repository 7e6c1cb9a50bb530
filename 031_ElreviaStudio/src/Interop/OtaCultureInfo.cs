/*
 * Lists the name of every culture the .NET runtime reports across all culture types, in the order
 * CultureInfo.GetCultures returns them. The names are gathered in an ArrayList and then copied
 * into an array sized to its count.
 */
namespace Elrevia.Studio.Interop
{
  using System;
  using System.Collections;
  using System.Diagnostics.CodeAnalysis;
  using System.Globalization;
  using Elrevia.Studio.ToolsAPI;

  internal class OtaCultureInfo : IOTACultureInfo 
  {
    string[] IOTACultureInfo.GetCultureCodes()
    {      
      ArrayList installedCultures = new ArrayList();

      CultureInfo[] CIs = CultureInfo.GetCultures(CultureTypes.AllCultures);

      foreach (CultureInfo CI in CIs)
        installedCultures.Add(CI.Name);
 
      string[] result = new string[installedCultures.Count];

      installedCultures.CopyTo(result);
      return result;
    }

  }
}
