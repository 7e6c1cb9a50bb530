/*
 * Reads and writes point coordinates depending on SugiyamaAlgorithm.ourHierarchyDirection. When
 * the flag is true, x and y pass through unchanged; when it is false, every getter, setter and
 * move swaps them.
 */
using Point = java.awt.Point;

namespace com.tormera.modules.impl.nlayout.alg.old.structure
{
/**
*  Gerencia os valores de x,y no caso de definio desses atributos
*  contrrios s coordenadas do sistema geogrfico.
*/
public class CoordinateManager
{

  public static int getX(Point p)
  {
    if (SugiyamaAlgorithm.ourHierarchyDirection) //vertical
      return p.x;
    return p.y;
  }

  public static int getY(Point p)
  {
    if (SugiyamaAlgorithm.ourHierarchyDirection)
      return p.y;
    return p.x;
  }

  public static int getX(int px, int py)
  {
    if (SugiyamaAlgorithm.ourHierarchyDirection)
      return px;
    return py;
  }

  public static int getY(int px, int py)
  {
    if (SugiyamaAlgorithm.ourHierarchyDirection)
      return py;
    return px;
  }

  public static void setX(Point p, int x)
  {
    if (SugiyamaAlgorithm.ourHierarchyDirection)
      p.x = x;
    else
      p.y = x;
  }

  public static void setY(Point p, int y)
  {
    if (SugiyamaAlgorithm.ourHierarchyDirection)
      p.y = y;
    else
      p.x = y;
  }

  /// <summary>
  /// Adds moveVector, with its components swapped when the flag is false; for example (1, 2) then
  /// adds 2 to x and 1 to y.
  /// </summary>
  public static void move(Point p, Point moveVector)
  {
    if (SugiyamaAlgorithm.ourHierarchyDirection)
    {
      p.x = p.x + moveVector.x;
      p.y = p.y + moveVector.y;
    }
    else
    {
      p.x = p.x + moveVector.y;
      p.y = p.y + moveVector.x;
    }
  }

  /// <summary>
  /// Swaps the point's coordinates in place when the flag is false; the swap undoes itself, so two
  /// calls restore the point.
  /// </summary>
  public static void checkPosition(Point p)
  {
    if (!SugiyamaAlgorithm.ourHierarchyDirection)
    {
      int a = p.x;
      p.x = p.y;
      p.y = a;
    }
  }
}
}
