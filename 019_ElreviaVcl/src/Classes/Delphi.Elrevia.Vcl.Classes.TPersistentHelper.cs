/*
 * Provides persistence helpers for an arbitrary MarshalByRefObject passed in as Self. Static
 * methods hold the logic, and the explicit IPersistentHelper members forward to them with the
 * wrapped FInstance. Assignment is double-dispatched: Assign asks the source's helper to AssignTo
 * the destination, and the base AssignTo fails with a conversion error. Name paths and root
 * designers are found by walking up through GetOwner, which returns null in the base version.
 */
namespace Elrevia.Vcl.Classes {
  using System;
  using System.ComponentModel;
  using System.Runtime.InteropServices;
  using Elrevia.Delphi;
  using Elrevia.Delphi.System;
  using Elrevia.Vcl;
  using Elrevia.Vcl.SysUtils;

  [CLSCompliant(false), ComVisible(false)]
  public class TPersistentHelper : TObjectHelper, IPersistentHelper {
    #region  Private Methods
    /// <summary>
    /// Always throws EConvertError built from the SAssignError resource, formatted with the source
    /// class name first ("nil" when Source is null) and the destination class name second.
    /// </summary>
    static void Assign_intf(MarshalByRefObject Dest, MarshalByRefObject Source) {
      string sourceClassName = (Source != null)
                               ? TObjectHelper.ClassName(TObjectHelper.ClassType(Source))
                               : "nil";
      throw ExceptionHelper.CreateFmt(EConvertError.MetaEConvertError.Instance,
                                      Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.RTLConsts.Unit), "Elrevia.Vcl.RTLConsts:SAssignError"),
                                      new object[] {
                                                     sourceClassName,
                                                     TObjectHelper.ClassName(TObjectHelper.ClassType(Dest))
                                                   }
      );
    }
    #endregion
    #region  Public Methods
    /// <summary>
    /// Here Self is the source and Dest the target, so the arguments are swapped when passed on,
    /// and the error names Self's class first.
    /// </summary>
    public static void AssignTo(MarshalByRefObject Self, MarshalByRefObject Dest) {
      Assign_intf(Dest, Self);
    }

    /// <summary>
    /// The base version adds no extra filer properties.
    /// </summary>
    public static void DefineProperties(MarshalByRefObject Self, TFiler Filer) {}

    public static MarshalByRefObject GetOwner(MarshalByRefObject Self) {
      return null;
    }

    /// <summary>
    /// Returns the same instance; nothing is built or initialised.
    /// </summary>
    public static MarshalByRefObject Create(MarshalByRefObject Self) {
      return Self;
    }

    /// <summary>
    /// A non-null Source gets control through its own AssignTo with Self as destination. A null
    /// Source raises the assign error with "nil" as the source name.
    /// </summary>
    public static void Assign(MarshalByRefObject Self, MarshalByRefObject Source) {
      if (Source != null) {
        (Elrevia.Delphi.Units.System.As(Source, typeof (TPersistentHelper)) as IPersistentHelper).AssignTo(Self);
      }
      else Assign_intf(Self, null);
    }

    public static string GetNamePath(MarshalByRefObject Self) {
      string result = TObjectHelper.ClassName(TObjectHelper.ClassType(Self));
      // GetOwner is called twice, once for this test and again to fetch the owner's path.
      if ((Elrevia.Delphi.Units.System.As(Self, typeof (TPersistentHelper)) as IPersistentHelper).GetOwner() != null) {
        string S = (Elrevia.Delphi.Units.System.As((Elrevia.Delphi.Units.System.As(Self, typeof(TPersistentHelper)) as IPersistentHelper).GetOwner(), typeof(TPersistentHelper)) as IPersistentHelper).GetNamePath();
        // For example, class TFoo with owner path "Form1" gives "Form1.TFoo". An empty owner path
        // leaves just "TFoo".
        if (Elrevia.Delphi.Units.System.StrComp(S, "") != 0) result = S + "." + result;
      }
      return result;
    }

    public static IDesignerNotify GetRootDesigner(MarshalByRefObject Self) {
      MarshalByRefObject Owner = (Elrevia.Delphi.Units.System.As(Self, typeof (TPersistentHelper)) as IPersistentHelper).GetOwner();
      // The climb goes on only while the owner is a Component in csDesigning state; otherwise null
      // is returned.
      if ((Owner is Component) && (TComponentHelper.get_ComponentState(Owner as Component) & TComponentState.csDesigning) != 0) {
        return ((Elrevia.Delphi.Units.System.As(Owner, typeof (TPersistentHelper)) as IPersistentHelper).GetRootDesigner()); 
      }
      return null;
    }
    #endregion
    #region  TPersistentHelper : IPersistentHelper
    /// <summary>
    /// Each explicit member forwards to its static twin. FInstance is cast with "as", so a
    /// non-MarshalByRefObject instance arrives as null.
    /// </summary>
    IDesignerNotify IPersistentHelper.GetRootDesigner() {
      return TPersistentHelper.GetRootDesigner(FInstance as MarshalByRefObject);
    }

    string IPersistentHelper.GetNamePath() {
      return TPersistentHelper.GetNamePath(FInstance as MarshalByRefObject);
    }

    void IPersistentHelper.Assign(MarshalByRefObject Source) {
      TPersistentHelper.Assign(FInstance as MarshalByRefObject, Source);
    }

    MarshalByRefObject IPersistentHelper.GetOwner() {
      return TPersistentHelper.GetOwner(FInstance as MarshalByRefObject);
    }

    void IPersistentHelper.DefineProperties(TFiler Filer) {
      TPersistentHelper.DefineProperties(FInstance as MarshalByRefObject, Filer);
    }

    void IPersistentHelper.AssignTo(MarshalByRefObject Dest) {
      TPersistentHelper.AssignTo(FInstance as MarshalByRefObject, Dest);
    }
    #endregion
    #region  TPersistentHelper internal members
    /// <summary>
    /// Reports a failed assignment with the wrapped instance as the destination.
    /// </summary>
    internal void Assign_intf(MarshalByRefObject Source) {
      Assign_intf(FInstance as MarshalByRefObject, Source);
    }
    #endregion
  }
}
