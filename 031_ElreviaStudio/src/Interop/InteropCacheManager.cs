using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Interop
{
  /// <summary>
  /// InteropCacheManager provides an interface to the IDE's interop code's cache manager
  /// implementation. Users can call BeginCaching() and EndCaching() to signal the beginning and 
  /// ending of a caching block. Cacheing blocks are nested, meaning that the cache is validated
  /// when the number of calls to BeginCaching() is balanced by the number of calls to EndCaching.
  /// </summary>
  public class InteropCacheManager
  {
    /// <summary>
    /// Nesting depth of caching blocks. Only the outermost Begin/End pair toggles the cache, for
    /// example Begin, Begin, End, End switches it on at the first call and off at the last.
    /// </summary>
    private static int level;
    
    /// <summary>
    /// Call BeginCaching() to signal that the application is about to execute
    /// a significant number of operations that will request file information.
    /// Call EndCaching() after this block of code in order to invalidate the cache
    /// </summary>
    public static void BeginCaching()
    {
      level++;

      if (level == 1)
      {
        // This validation is responsible for caching file information
        InteropModuleService.CacheValid = true;
      }
    }
    
    /// <summary>
    /// See BeginCaching for details on cacheing blocks
    /// </summary>
    public static void EndCaching()
    {
      // An unbalanced EndCaching makes the level negative, and later blocks then never reach 1 to
      // turn caching on.
      if (level == 1)
      {
        // This invalidation is responsible for removing caches
        InteropModuleService.CacheValid = false;
      }
      level--;
    }
  }
}
