// The component designer as far as the component registry (ComponentReg) calls it: a designer's
// file extension, the registered designers' extensions, and a package's reference added to a
// project. The full interfaces (IInternalComponentDesigner.cs) and the unit (Unit.cs) wait on the
// rest of the ComponentDesigner unit (IRoot, ICompInfo, TComponentRoot ...); when those build,
// this file goes.
using System.Reflection;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Vcl.Design.ComponentDesigner
{
    /// <summary>A designer for one file extension, as given by GetExtension.</summary>
    public interface IComponentDesigner
    {
        string GetExtension();
    }

    /// <summary>The set of registered designers.</summary>
    public interface IComponentDesigners
    {
        string[] RegisteredExtensions();
    }

    public partial class Unit
    {
        static IComponentDesigners internalDesigners;

        public static IComponentDesigners Designers()
        {
            return internalDesigners;
        }

        public static void SetInternalComponentDesigners(IComponentDesigners AInternalDesigners)
        {
            internalDesigners = AInternalDesigners;
        }

        public static void AddReferencesToProject(IOTAProject Project, AssemblyName Assembly)
        {
            if (Project != null)
            {
                System.ComponentModel.Design.ITypeResolutionService c = ((IOTAServiceProvider)Project).GetService(typeof(System.ComponentModel.Design.ITypeResolutionService)) as System.ComponentModel.Design.ITypeResolutionService;
                if (c != null) c.ReferenceAssembly(Assembly);
            }
        }
    }
}
