/*
 * Lists the types in the project's built output assembly that derive from Form or UserControl.
 * Both interface methods pass their base type to GetTypes. GetTypes loads the target file through
 * the project's ITypeResolutionService and keeps every assignable type. A type carrying an
 * attribute named TUnitNameAttribute is reported as "UnitName.TypeName" rather than by its full
 * name. A missing target file or any exception yields an empty array.
 */
using System;
using System.IO;
using System.ComponentModel.Design;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Resources;
using System.Reflection;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Languages;
using Elrevia.Studio.Host;

namespace Elrevia.Studio.Interop 
{
    //******************************************************************************
    // class InheritanceFinderService
    //******************************************************************************

    internal class InheritanceFinderService : IInheritanceFinderService
    {
        private IOTAProject project;

        public InheritanceFinderService(IOTAProject project)
        {
            this.project = project;
        }

        private string[] GetTypes(Type targetType)
        {
            // Before the project is built the target file does not exist, so an empty array is
            // returned without trying to load anything.
            if (!File.Exists(project.ProjectOptions.TargetName))
            {
                return new string[0];
            }

            try
            {
                ArrayList resultList = new ArrayList();

                ITypeResolutionService typeRes = (ITypeResolutionService)((IOTAServiceProvider)project).GetService(
                    typeof(ITypeResolutionService));

                AssemblyName asmName = AssemblyName.GetAssemblyName(project.ProjectOptions.TargetName);
                // The second argument asks GetAssembly to throw on failure, so a load failure
                // lands in the catch below and also yields an empty array.
                Assembly asm = typeRes.GetAssembly(asmName, true);
                Type[] acTypes = TypeResolver.GetAssemblyTypes(asm);

                // go through all the types in the assembly project file looking for ones that derive
                // from the target type and put them in the list
                int nSize = acTypes.Length;
                for (int n = 0; n < nSize; n++)
                {
                    // get the derived UC from the list
                    Type ucDerived = acTypes[n];
                    if (targetType.IsAssignableFrom(ucDerived))
                    {
                        // for delphi we may have the attribute [TUnitNameAttribute("unitname", 0)] on the class so need to include that info too
                        string item = ucDerived.FullName;
                        object[] attrs = ucDerived.GetCustomAttributes(false);
                        if (attrs != null) 
                        {
                            foreach (object objatt in attrs) 
                            {
                                Type attType = objatt.GetType();
                                // The attribute is matched by its simple type name only, so an
                                // attribute class with this name in any namespace qualifies. Only
                                // the first match is used, because of the break.
                                if (attType.Name == "TUnitNameAttribute") 
                                {
                                    PropertyInfo unitProp = attType.GetProperty("UnitName");
                                    StringBuilder s = new StringBuilder();
                                    // The namespace is dropped. For example, UnitName "MyUnit" on
                                    // class TForm1 gives "MyUnit.TForm1", while a type without the
                                    // attribute stays as its full name, such as "Ns.Form1".
                                    s.Append((string)unitProp.GetValue(objatt, null));
                                    s.Append(".");
                                    s.Append(ucDerived.Name);
                                    item = s.ToString();
                                    break;
                                }
                            }
                        }
                        resultList.Add(item);
                    }
                } 

                // put the list into an array of strings
                string[] asmTypes = new string[resultList.Count];
                resultList.CopyTo(asmTypes);
                return asmTypes;
            }
            catch 
            {
            }
            // Reached only after an exception; the exception is swallowed and callers just see no
            // types.
            return new string[0];
        }

        string[] IInheritanceFinderService.GetInheritableForms()
        {
            return GetTypes(typeof(Form));
        }

        string[] IInheritanceFinderService.GetInheritableUserControls()
        {
            return GetTypes(typeof(UserControl));
        }
    }
}
