using System;
using System.Collections;

namespace Elrevia.Together.InternalAPI.Registrator
{
  /// <summary>
  /// This class treats different items A and B as equal as soon as their
  /// associated <code>registryKey1</code> equals, i.e. the corresponding
  /// registry structure is:
  ///   registry[registryKey1][(Hashtable) registryKey2 -&gt; A, B, ...]
  /// The actual implementation of <code>getRegistryItems(Object[])</code>
  /// then stores A and B using only <code>registryKey1</code>.
  /// </summary>
  public class KeySingleItemRegistrator
  {
    /// <summary>
    /// Single mode: all but the last key are nested tables, and the last key maps directly to one
    /// item.
    /// </summary>
    private KeyItemTable myKeyItemTable;

    public KeySingleItemRegistrator()
    {
      myKeyItemTable = new KeyItemTable(true);
    }

    public virtual bool registerItem(Object[] registryKeys, Object regItem)
    {
      if (registryKeys == null || registryKeys.Length == 0 || regItem == null)
      {
        return false;
      }
      Hashtable itemTable = myKeyItemTable.getItemTable(true, registryKeys);
      // A later registration under the same keys overwrites the earlier item.
      itemTable[registryKeys[registryKeys.Length - 1]] = regItem;

      return true;
    }
    public virtual Object getRegistryItem(Object[] registryKeys)
    {
      if (registryKeys == null || registryKeys.Length == 0)
      {
        return null;
      }
      Hashtable itemTable = myKeyItemTable.getItemTable(false, registryKeys);
      Object result =
              itemTable != null ?
                  itemTable[registryKeys[registryKeys.Length - 1]] :
                  null;
      return result;
    }

    public virtual IList getRegistryItems(Object[] registryKeys)
    {
      // Never null: invalid keys or no match give an empty list.
      IList result = new ArrayList();
      Object item = getRegistryItem(registryKeys);
      if (item != null)
      {
        result.Add(item);
      }
      return result;
    }
  }

}
