/*
 * Lets callers create a TCaptionedTabDockTree or an ETabDockException through virtual methods on a
 * class-reference object instead of naming the type directly. Each nested reference records the
 * instance type handle. Its static constructor stores one shared instance in a static field and
 * then runs the outer type's static constructor.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.DockTabSet
{
  [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.DockTabSet")]
  public partial class TCaptionedTabDockTree : TCaptionedDockTree, IAlternateDockHost
  {
    [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
    public class ads : TCaptionedDockTree.adn
    {
      public ads()
      {
        FInstanceTypeHandle = typeof(TCaptionedTabDockTree).TypeHandle;
        // Sets the parent reference from TCaptionedDockTree.adn.bkh, chaining the tab tree type to
        // its base tree type.
        FClassParent = TCaptionedDockTree.adn.bkh;
      }
      
      static ads()
      {
        bkm = new TCaptionedTabDockTree.ads();
        RuntimeHelpers.RunClassConstructor(typeof(TCaptionedTabDockTree).TypeHandle);
      }
      
      /// <summary>
      /// Overrides the base method, so a call through a base-typed reference given only a dock site
      /// yields a TCaptionedTabDockTree.
      /// </summary>
      public override object __n44d8890f883820620ec58307(TWinControl DockSite)
      {
        object Result = new TCaptionedTabDockTree(DockSite);
        return Result;
      }
      
      /// <summary>
      /// Adds an overload that also takes the caption orientation.
      /// </summary>
      public virtual object __n44d8890f883820620ec58307(TWinControl DockSite, TDockCaptionOrientation ADockCaptionOrientation)
      {
        object Result = new TCaptionedTabDockTree(DockSite, ADockCaptionOrientation);
        return Result;
      }
    }
    
  }
  
  [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.DockTabSet")]
  public partial class ETabDockException : Exception
  {
    [System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
    public class adw : Elrevia.Delphi.ClassReference
    {
      public adw()
      {
        FInstanceTypeHandle = typeof(ETabDockException).TypeHandle;
      }
      
      static adw()
      {
        bkq = new ETabDockException.adw();
        RuntimeHelpers.RunClassConstructor(typeof(ETabDockException).TypeHandle);
      }
      
      /// <summary>
      /// Each overload passes its arguments unchanged to the matching ETabDockException
      /// constructor.
      /// </summary>
      public virtual object __n44d8890f883820620ec58307()
      {
        object Result = new ETabDockException();
        return Result;
      }
      
      public virtual object __n44d8890f883820620ec58307(string message)
      {
        object Result = new ETabDockException(message);
        return Result;
      }
      
      public virtual object __n44d8890f883820620ec58307(string message, Exception innerException)
      {
        object Result = new ETabDockException(message, innerException);
        return Result;
      }
    }
    
  }
}
