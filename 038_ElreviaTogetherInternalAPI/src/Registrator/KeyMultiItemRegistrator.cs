/*
 * Stores each item as a key of a Hashtable reached by walking nested tables along the given
 * registry keys. Several distinct items can therefore share one key path, and a read copies those
 * keys into a list.
 */
using System;
using System.Collections;

namespace Elrevia.Together.InternalAPI.Registrator
{

  /// <summary>
  /// This implementation of a multiple item registrator corresponds to the
  /// <code>KeyItemTable</code> with a structure of
  /// ...     registry[key1][key2][keyn][item]
  /// (whereby all items are stored in <code>Hashtables</code>)
  /// </summary>
  public class KeyMultiItemRegistrator
  {
    private KeyItemTable myKeyItemTable;


    public KeyMultiItemRegistrator()
    {
      // False means no free levels, so every key, including the last, becomes a nested table
      // level.
      myKeyItemTable = new KeyItemTable(false);
    }
    public virtual bool registerItem(Object[] registryKeys, Object regItem)
    {
      if (registryKeys == null || registryKeys.Length == 0 || regItem == null)
      {
        return false;
      }
      Hashtable itemTable = myKeyItemTable.getItemTable(true, registryKeys);
      // Hashtable.Add throws ArgumentException if this item is already registered under the same
      // path.
      itemTable.Add(regItem, null);

      return true;
    }
    public virtual IList getRegistryItems(Object[] registryKeys)
    {
      if (registryKeys == null || registryKeys.Length == 0)
      {
        return null;
      }
      IList items = null;
      Hashtable itemTable = myKeyItemTable.getItemTable(false, registryKeys);
      if (itemTable != null)
      {
        // Hashtable key order is undefined, so this list is not in registration order.
        items = new ArrayList(itemTable.Keys);
      }
      return items;
    }
    public virtual Object getRegistryItem(Object[] registryKeys)
    {
      Object result = null;
      IList registeredItems = getRegistryItems(registryKeys);
      if (registeredItems != null && registeredItems.Count > 0)
      {
        // Because the order is undefined, the item returned for a path with several items is
        // arbitrary, not the first one registered.
        result = registeredItems[0];
      }
      return result;

    }
  }
}
