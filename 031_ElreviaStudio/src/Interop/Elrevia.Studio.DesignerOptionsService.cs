/*
 * Exposes designer grid, snap-line and smart-tag settings by reading and writing named values on
 * one options page of an injected IInteropDesignerOptionService. The outer service creates the
 * nested DesignerOptions on the first read of CompatibilityOptions and returns that same instance
 * afterwards. Dispose drops the service reference and disposes the nested object, after which
 * CompatibilityOptions returns null. Boolean settings go through GetBoolValue and SetBoolValue,
 * each with its own default. EnableInSituEditing and UseOptimizedCodeGeneration are not stored
 * through the service and stay with the base class.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace Elrevia.Studio.Interop
{
  internal class DesignerOptionsService : System.Windows.Forms.Design.WindowsFormsDesignerOptionService {

    private DesignerOptions options;
    private IInteropDesignerOptionService impl;

    public DesignerOptionsService(IInteropDesignerOptionService impl)
      : base()
    {
      this.impl = impl;
    }

    public void Dispose() {
      impl = null;
      if (options != null) {
        options.Dispose();
        options = null;
      }
    }

    public override System.Windows.Forms.Design.DesignerOptions CompatibilityOptions {
      get {
        // Creation needs impl, so a service built with a null impl returns null here on every
        // read.
        if (options == null && impl!=null)
          options = new DesignerOptions(impl);
        return options;
      }
    }

    private class DesignerOptions : System.Windows.Forms.Design.DesignerOptions {
      /// <summary>
      /// Every value below is stored under this page name; the other constants are value names
      /// within that page.
      /// </summary>
      private const string sPageName = @"WindowsFormsDesigner\General";
      private const string sSnapToGrid = @"SnapToGrid";
      private const string sShowGrid = @"ShowGrid";
      private const string sGridSizeX = @"GridSizeX";
      private const string sGridSizeY = @"GridSizeY";
      private const string sUseSmartTags = @"UseSmartTags";
      private const string sUseSnapLines = @"UseSnapLines";
      private const string sAutoShowSmartTag = @"AutoShowSmartTag";

      private IInteropDesignerOptionService impl;

      public DesignerOptions(IInteropDesignerOptionService impl) {
        this.impl = impl;
      }

      public void Dispose() {
        this.impl = null;
      }

      public override bool EnableInSituEditing {
        get {
          return base.EnableInSituEditing;
        }
        set {
          base.EnableInSituEditing = value;
        }
      }

      public override System.Drawing.Size GridSize {
        get {
          object x = impl.GetOptionValue(sPageName, sGridSizeX);
          object y = impl.GetOptionValue(sPageName, sGridSizeY);
          // Both values must be boxed ints. If either is missing or of another type, a 5 by 5 grid
          // is returned, so one stored value is never mixed with one default.
          if ((x is int) && (y is int))
            return new System.Drawing.Size((int)x, (int)y);
          return new System.Drawing.Size(5,5);
        }
        set {
          System.Drawing.Size sz = value;
          // Width and height are written as two separate values, in that order.
          impl.SetOptionValue(sPageName, sGridSizeX, sz.Width);
          impl.SetOptionValue(sPageName, sGridSizeY, sz.Height);
        }
      }

      private bool GetBoolValue(string propertyName, bool defaultValue) {
        object x = impl.GetOptionValue(sPageName, propertyName);
        // A null or DBNull value means nothing is stored, so the caller's default applies.
        if ((x==null) || (x is DBNull))
          return defaultValue;
        // Any stored value that is not a boxed bool makes the cast throw, and the catch turns that
        // into the default. For example, a stored string "true" yields defaultValue.
        try {
          return (bool)x;
        }
        catch {
          return defaultValue;
        }
      }

      private void SetBoolValue(string propertyName, bool value) {
        impl.SetOptionValue(sPageName, propertyName, value);
      }

      public override bool ObjectBoundSmartTagAutoShow {
        get {
          // Smart-tag auto-show defaults to true, while grid display and snapping default to
          // false.
          return GetBoolValue(sAutoShowSmartTag, true);
        }
        set {
          SetBoolValue(sAutoShowSmartTag, value);
        }
      }

      public override bool ShowGrid {
        get {
          return GetBoolValue(sShowGrid, false);
        }
        set {
          SetBoolValue(sShowGrid, value);
        }
      }

      public override bool SnapToGrid {
        get {
          return GetBoolValue(sSnapToGrid, false);
        }
        set {
          SetBoolValue(sSnapToGrid, value);
        }
      }

      public override bool UseOptimizedCodeGeneration {
        get {
          return base.UseOptimizedCodeGeneration;
        }
        set {
          base.UseOptimizedCodeGeneration = value;
        }
      }

      public override bool UseSmartTags {
        get {
          return GetBoolValue(sUseSmartTags, true);
        }
        set {
          SetBoolValue(sUseSmartTags, value);
        }
      }

      public override bool UseSnapLines {
        get {
          return GetBoolValue(sUseSnapLines, true);
        }
        set {
          SetBoolValue(sUseSnapLines, value);
        }
      }
    }

  }
}
