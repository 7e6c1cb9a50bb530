/*
 * Implements the refactoring SciGate over the IDE's source code model and is installed by init.
 * Namespace lookups go straight to the project or class. Class moves work only on the IDE's own
 * Elrevia.SCI objects, and canMoveClass checks the same conditions moveClass does. createNamespace
 * walks a dotted name and creates each missing segment under its parent. Plain classes come from
 * the project factory by kind constant, and special classes come from the generic factory, built
 * from generated declaration text.
 */
using System;
using System.Text;
using com.elrevia.refactoring.gate;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using System.Windows.Forms;
using Elrevia.Together.OpenAPI3.IDECore.MessagePane;
using com.elrevia.refactoring.service;

namespace Elrevia.Together.Refactoring.Manager
{
  class SciGateImpl : SciGate
  {
    /// <summary>
    /// Kind and property codes passed to the factory or compared in createSpecialClass below.
    /// </summary>
    private const int ClassKind = 1;
    private const int InterfaceKind = 3;
    private const int ClassHelperProperty = 33;
    private const int ClassReferenceProperty = 34;

    /// <summary>
    /// Private, so init is the only way to install an instance.
    /// </summary>
    private SciGateImpl()
    {
    }

    static internal void init()
    {
      SciGateAccess.setGate(new SciGateImpl());
    }

    #region SciGate Members

    public com.elrevia.tg.sci.SciNamespace getRootNamespace(com.elrevia.tg.sci.SciProject project)
    {
      return project.getRootNamespace();
    }

    public com.elrevia.tg.sci.SciNamespace findNamespace(com.elrevia.tg.sci.SciProject project, string qualifiedName)
    {
      return project.findNamespace(qualifiedName);
    }

    public com.elrevia.tg.sci.SciNamespace getContainingNamespace(com.elrevia.tg.sci.SciClass cls)
    {
      return cls.getContainingNamespace();
    }

    public com.elrevia.tg.sci.SciClass moveClass(com.elrevia.tg.sci.SciClass cls, com.elrevia.tg.sci.SciNamespace destination)
    {
      // Only the IDE's own Elrevia.SCI types can be moved; any other implementation returns null.
      Elrevia.SCI.SciClass sciClass = cls as Elrevia.SCI.SciClass;
      Elrevia.SCI.SciNamespace sciDest = destination as Elrevia.SCI.SciNamespace;
      // CanMoveTo is checked with the same arguments that are then passed to MoveTo.
      if (sciClass != null && sciDest != null && sciClass.CanMoveTo(sciDest, null, false) )
      {        
        return (SciClass)sciClass.MoveTo(sciDest, null, false);
      }
      return null;
    }

    public bool canMoveClass(com.elrevia.tg.sci.SciClass cls, com.elrevia.tg.sci.SciNamespace destination)
    {
      Elrevia.SCI.SciClass sciClass = cls as Elrevia.SCI.SciClass;
      Elrevia.SCI.SciNamespace sciDest = destination as Elrevia.SCI.SciNamespace;
      // Same checks as moveClass, so true means moveClass will attempt the move.
      return sciClass != null && sciDest != null && sciClass.CanMoveTo(sciDest, null, false);
    }

    public com.elrevia.tg.sci.SciNamespace createNamespace(com.elrevia.tg.sci.SciProject project, string qualifiedName)
    {
      // Splitting "A.B.C" gives three segments, handled in order.
      String[] names = qualifiedName.Split(new char[] { '.' });
      if (names.Length == 0)
      {
        return null;
      }
      StringBuilder currName = new StringBuilder();
      SciNamespace parent = project.getRootNamespace();
      for (int i = 0; i < names.Length; i++)
      {
        String curr = names[i];
        // currName grows by one segment per pass: "A", then "A.B", then "A.B.C".
        if (currName.Length > 0) {
          currName.Append('.');
        }
        currName.Append(curr);
        // Existing namespaces are reused; only missing segments are created.
        SciNamespace newNamespace = project.findNamespace(currName.ToString());
        if (newNamespace == null)
        {
          newNamespace = project.getFactory().newNamespace();
          // The new namespace is pasted into the current parent, and the pasted result is what
          // gets named and becomes the next parent.
          newNamespace = (SciNamespace)parent.paste(newNamespace, null, false);
          if (newNamespace == null)
          {
            // Segments created on earlier passes stay in the project.
            return null;
          }
          newNamespace.setName(curr);
          parent = newNamespace;
        }
        else {
          parent = newNamespace;
        }
      }
      // Trace for "A.B.C" with only A existing: A is found, B is created under A, C is created
      // under B, and C is returned.
      return parent;
    }

    public com.elrevia.tg.sci.SciClass createClass(com.elrevia.tg.sci.SciProject project, bool isInterface)
    {
      // InterfaceKind for an interface, ClassKind otherwise.
      return project.getFactory().newClass(isInterface? InterfaceKind : ClassKind);
    }

    public com.elrevia.tg.sci.SciClass createSpecialClass(com.elrevia.tg.sci.SciProject project, string refName, int property)
    {
      StringBuilder text = new StringBuilder();
      if (property == ClassReferenceProperty)
      {
        // For refName "TFoo" the text is "\ntype Class1 = class of TFoo;\n".
        text.Append("\ntype Class1 = class of ");
        text.Append(refName);
        text.Append(";\n");

      }
      else if (property == ClassHelperProperty)
      {
        // For refName "TFoo" the text is "\ntype Class1 = class helper for TFoo\nend;".
        text.Append("\ntype Class1 = class helper for ");
        text.Append(refName);
        text.Append("\nend;");
      }
      // For any other property the text stays empty, and newClass receives an empty string.
      return project.getGenericFactory().newClass(text.ToString());
    }

    #endregion
  }
}
