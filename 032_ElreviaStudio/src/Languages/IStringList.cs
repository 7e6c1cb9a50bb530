using System.Runtime.InteropServices;

namespace Elrevia.Studio.Languages
{
  /// <summary>
  /// This is an interface to the tools API instead of a Collection (since they cannot be exposed 
  /// )
  /// </summary>
  [ComVisible(true)]
  public interface IStringList
  {
    int Count {get;}

    int Add(string value);
    void Remove(string value);
    void Clear();
    int IndexOf(string value);

    /// <summary>
    /// The indexer is read-only, so changes go through Add, Remove and Clear.
    /// </summary>
    string this[int index] {get;}
  }
}
