  /// <summary>
  /// Holds two public static string arrays of eight entries each, filled once by the static
  /// constructor before first use; the fields are not read-only, so callers may replace or change
  /// them.
  /// </summary>
  internal struct ElementCodeTables {
    public static string[] txvCodes;
    public static string[] diagramNames;

    static ElementCodeTables() {
      txvCodes = new string[] {
        "txvpck",
        "txvcls",
        "txvact",
        "txvint",
        "txvcmp",
        "txvdpl",
        "txvstc",
        "txvuse"
      };
      diagramNames = new string[] {
        "Package Diagram",
        "Class Diagram",
        "Activity Diagram",
        "Interaction Diagram",
        "Component Diagram",
        "Deployment Diagram",
        "State Diagram",
        "Use Case Diagram"
      };
    }
  }
