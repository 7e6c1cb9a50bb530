//This file contains two different classes 


using System;
using System.Collections;

namespace Elrevia.Together.InternalAPI.Registrator
{

  /// <summary>
  /// <p>
  /// Simple table structure, which can contain hierarchies of registry keys, e.g.
  /// ...     myRegistry[key1][key2]...[keyn]
  /// This implementation stores registered items in <code>Hashtables</code> and
  /// uses tables of tables to implement a table of arbitrary dimension.
  /// Thus there is no real performance/time limit associated with this table class.
  /// </p>
  /// This implementation also supports "free" registry levels, where any two registry keys
  /// (in different levels) may reference the same registered object.
  /// </summary>
  public class KeyItemTable
  {
    /// <summary>
    /// Number of trailing keys not turned into nested tables: 0 makes a table for every key, 1
    /// stops one level early so the last key can index a value.
    /// </summary>
    private int myFreeLevels;
    private Hashtable myItemTable = new Hashtable();
    public KeyItemTable()
      : this(false)
    {
    }
    public KeyItemTable(bool single)
    {
      if (single)
      {
        myFreeLevels = 1;
      }
    }
    public Hashtable getItemTable(bool ensure, params Object[] registryKeys)
    {
      if (registryKeys == null || registryKeys.Length == 0)
      {
        return null;
      }
      Hashtable table = ItemTable;
      // With single mode and keys [a, b], only a is descended, and the table under a is returned
      // so the caller can store under b.
      for (int i = 0; i < (registryKeys.Length - myFreeLevels) && table != null; i++)
      {
        Object key = registryKeys[i];
        Hashtable next = null;
        // A null key never finds an existing table, and with ensure it is stored under a null key,
        // which Hashtable rejects with an exception.
        if (key != null)
        {
          next = table[key] as Hashtable;
        }
        if (next == null)
        {
          if (ensure)
          {
            next = new Hashtable();
            // Creating missing levels only when ensure is true keeps reads from growing the table.
            table[key] = next;
          }
        }
        table = next;
      }
      return table;
    }
    public ICollection Keys
    {
      get
      {
        return ItemTable.Keys;
      }
    }
    protected Hashtable ItemTable
    {
      get
      {
        return myItemTable;
      }
    }
  }

  /// <summary>
  /// This is a simplification of the more general <code>KeyItemTable</code>,
  /// which stores a list of registered items under the last level of registration keys, i.e.
  /// ...     myRegistry[key1]...[keyn] -&gt; list
  /// </summary>

  public class KeyItemTable2
  {
    private Hashtable myItemTable = new Hashtable();

    public KeyItemTable2()
    {
    }

    public ArrayList getItemList(bool ensure, params Object[] registryKeys)
    {
      if (registryKeys == null || registryKeys.Length == 0)
      {
        return null;
      }
      Hashtable table = ItemTable;
      int last;
      // All keys but the last pick nested tables; the last key picks the list.
      for (last = 0; last < (registryKeys.Length - 1) && table != null; last++)
      {
        Object key = registryKeys[last];
        Hashtable next = null;
        if (key != null)
        {
          next = table[key] as Hashtable;
        }
        if (next == null)
        {
          if (ensure && (key == null || table[key] == null))
          {
            next = new Hashtable();
            table[key] = next;
          }
        }
        table = next;
      }

      ArrayList itemList = null;
      // The table is null only if a level was missing and ensure was false.
      if (table != null)
      {
        Object regKey = registryKeys[registryKeys.Length - 1];
        // If the last key already holds a Hashtable from a deeper registration, the as-cast yields
        // null, and that table is kept rather than replaced by a new list.
        itemList = table[regKey] as ArrayList;
        if (itemList == null)
        {
          if (ensure && table[regKey] == null)
          {
            itemList = new ArrayList();
            table[regKey] = itemList;
          }
        }
      }
      return itemList;
    }

    public ICollection Keys
    {
      get
      {
        return ItemTable.Keys;
      }
    }
    protected Hashtable ItemTable
    {
      get
      {
        return myItemTable;
      }
    }
  }

}
