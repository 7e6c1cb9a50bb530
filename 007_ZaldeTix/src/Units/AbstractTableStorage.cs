/*
 * Holds a yes/no string test and resource key names for table-storage messages; the other classes
 * here declare no members.
 */
using System;
using System.Security.Principal;

namespace ZaldeTix.Units {
public sealed class AbstractTableStorage {
  /// <summary>
  /// Only the first character is checked. Null or empty gives false. "Yes", "true" and "y" give
  /// true. "1" or "on" give false, because only T or Y in either case counts.
  /// </summary>
  internal static bool IsTrueStringValue(String Value) {
    bool retval = false;
    if ((Value != null ? Value.Length : 0) > 0) {
      switch (Value[0]) {
      case 'T':
      case 'Y':
      case 't':
      case 'y':
        retval = true;
        break;
      }
    }
    return retval;
  }
}


public sealed class DataRowStorage {
}

public sealed class DataViewStorage {
}

public sealed class DataTableStorage {
  /// <summary>
  /// These are resource lookup keys, not message text.
  /// </summary>
  [Elrevia.Delphi.TResourceKeyString]
  public const string SNewRowNotCalled = "ZaldeTix.DataTableStorage:SNewRowNotCalled";
  [Elrevia.Delphi.TResourceKeyString]
  public const string SInsertRowNotCalled = "ZaldeTix.DataTableStorage:SInsertRowNotCalled";
  [Elrevia.Delphi.TResourceKeyString]
  public const string SUnexpectedMetaDataType = "ZaldeTix.DataTableStorage:SUnexpectedMetaDataType";
  [Elrevia.Delphi.TResourceKeyString]
  public const string SMustKeepOriginalColumnOrder = "ZaldeTix.DataTableStorage:SMustKeepOriginalColumnOrder";
}

public sealed class DBXTableStoragePlatform {
}

} // namespace
