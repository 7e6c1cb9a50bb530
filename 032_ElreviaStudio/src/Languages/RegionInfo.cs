using Elrevia.Studio.ToolsAPI;
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.Languages
{
  [ComVisible(true)]
  public enum RegionKind
  {
    /// <summary>
    /// Kinds are numbered implicitly from zero, so inserting a member shifts every later value seen
    /// over COM.
    /// </summary>
    Region,                     // #regoin
    If,                        // #if
    Namespace,
    Type,
    Method,
    NestedMethod,
    Global                       
  };

  [ComVisible(true)]
  public struct Region
  {
    public RegionKind Kind;
    /// <summary>
    /// Start and Stop are CodePos pairs, the same shape Error uses.
    /// </summary>
    public CodePos Start;
    public CodePos Stop;
    [MarshalAs(UnmanagedType.BStr)]
    public string Name;
    public bool Active;
  };

  [ComVisible(true)]
  public interface IRegions
  {
    /// <summary>
    /// Returns where all Regions start and stop (either "regions" 
    /// or names spaces, class and methods), if a file does not have
    /// any regions null is returned
    /// </summary>
    /// <param name="filename">The file to parse</param>
    /// <returns></returns>
    Region[] GetRegionInfo(string filename);
  }
}
