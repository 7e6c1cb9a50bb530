/*
 * Builds typed wrapper objects for the selected model elements and hands them to the IDE object
 * inspector. The static constructor scans an assembly for classes marked MetaclassAttribute or
 * MetaclassRefAttribute and fills two tables that map metaclass names to types. createTypedElement
 * looks up an element's metaclass there and constructs the wrapper with the element as the
 * argument. update walks the selection ids, resolves each to an element and collects the wrappers
 * it can build.
 */
using System;
using System.Collections.Generic;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.Core.Selection;
using Elrevia.Together.OpenAPI3.Notify;
using Elrevia.Together.OpenAPI3.Model.Elements;
using System.Reflection;
using System.Collections;
using Elrevia.Studio.ToolsAPI;
namespace Elrevia.Studio.Together
{
  internal class Selections
  {
    public const string ConstructorMeta = "EcoOperation:Constructor";

    /// <summary>
    /// Maps metaclass names to wrapper types for ordinary elements; meta2ref holds the types
    /// preferred when the element is a Reference.
    /// </summary>
    private static Hashtable meta2type = new Hashtable();
    private static Hashtable meta2ref = new Hashtable();
    static Selections()
    {
      RegisterWrappersInAssembly(Assembly.GetCallingAssembly());

    }


    public static void RegisterWrappersInAssembly(Assembly assembly)
    {
      Type[] types = assembly.GetTypes();
      foreach (System.Reflection.ICustomAttributeProvider type in types)
      {

        object[] attributes = type.GetCustomAttributes(typeof(MetaclassRefAttribute), false);
        foreach (MetaclassRefAttribute attribute in attributes)
        {
          // A later type with the same metaclass overwrites an earlier one.
          meta2ref[attribute.Metaclass] = type;
        }
        attributes = type.GetCustomAttributes(typeof(MetaclassAttribute), false);
        foreach (MetaclassAttribute attribute in attributes)
        {
          meta2type[attribute.Metaclass] = type;
        }
      }
    }

    private static object createTypedElement(Element element)
    {
      if (element != null)
      {
        string metaclass = element.getUniqueName().getMetaclass();
        // Constructor operations use their own key. If no wrapper is registered under
        // ConstructorMeta, a constructor gets no wrapper at all rather than the plain operation
        // wrapper.
        if (metaclass == "EcoOperation" && element.getPropertyValue("Constructor") == "1")
          metaclass = ConstructorMeta;

        Type type = null;
        // References try meta2ref first and fall back to meta2type when no reference wrapper is
        // registered.
        if (element is Reference)
          type = meta2ref[metaclass] as Type;

        if (type == null)
          type = meta2type[metaclass] as Type;

        if (type != null)
        {
          // The wrapper type needs a public constructor taking one Element, as TgElement
          // subclasses have; otherwise CreateInstance throws.
          return Activator.CreateInstance(type, new object[] { element });
        }
      }

      return null;
    }

    private static Element findElement(int id)
    {
      Model model = ModelAccess.getInstance();
      // With no model available, every id resolves to null, and createTypedElement returns null
      // for it.
      if (model == null)
        return null;
      return model.findElement(id);
    }
    /// <summary>
    /// Passes the currently selected model elements to the object inspector.
    /// </summary>
    internal static void update()
    {
      ISelectionContext context = SelectionControllerImpl.getInstance().getCurrentContext();
      if (context != null)
      {
        List<object> values = new List<object>();
        // Elements without a registered wrapper are skipped, so the inspector may receive fewer
        // objects than are selected, or an empty array.
        for (int i = 0; i < context.SelectedCount; i++)
        {
          object elem = createTypedElement(findElement(context.getSelectedId(i)));
          if (elem != null)
            values.Add(elem);
        }

        IOTADotNetObjectInspectorService ows = ElreviaIDE.GetService(typeof(IOTADotNetObjectInspectorService)) as IOTADotNetObjectInspectorService;
        // Without an inspector service the wrappers built above are discarded.
        if (ows != null)
        {
          ows.SelectObjects(values.ToArray());
        }
      }
    }

  }
}
