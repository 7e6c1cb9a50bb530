/*
 * Defines the integer geometry value types: rectangles stored by their edges, sizes, points and
 * 16-bit points. TRect works out width, height, size and center from its four edges. Its
 * intersect, union, offset and inflate operations each build a new rectangle through Create, so
 * the receiver is left unchanged. TPoint and TSize are what build a TRect and what come back out
 * of one. Containment treats the right and bottom edges as outside the rectangle. Each struct's
 * static constructor runs the Unit type's class constructor before anything else.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl.Windows;
namespace Elrevia.Vcl.Types
{
  /// <summary>
  /// Pack=1 sequential layout keeps the four edges as consecutive 32-bit ints with no padding, so a
  /// value is 16 bytes in the order Left, Top, Right, Bottom.
  /// </summary>
  [StructLayout(LayoutKind.Sequential,Pack=1)]
  public struct TRect
  {
    public int Left;
    public int Top;
    public int Right;
    public int Bottom;
    /// <summary>
    /// Picks one of two ints; the intersect and union methods use it as a min or max of matching
    /// edges.
    /// </summary>
    static int IfThen([In] bool condition, [In] int trueValue, [In] int falseValue)
    {
      if( condition) return trueValue;
      else return falseValue;
    }
    public static TRect Create([In] int ALeft, [In] int ATop, [In] int ARight, [In] int ABottom) { TRect Result; Result.Left = ALeft; Result.Top = ATop; Result.Right = ARight; Result.Bottom = ABottom; return Result; }
    public static TRect Create([In] TPoint ATopLeft, [In] TPoint ABottomRight) { return Create(ATopLeft.X, ATopLeft.Y, ABottomRight.X, ABottomRight.Y); }
    public static TRect Create([In] TPoint ATopLeft, [In] TSize ASize) { return Create(ATopLeft.X, ATopLeft.Y, ATopLeft.X + ASize.Width, ATopLeft.Y + ASize.Height); }
    /// <summary>
    /// Turns a position and an extent into edges: Bounds(10, 20, 30, 40) gives Left 10, Top 20,
    /// Right 40, Bottom 60.
    /// </summary>
    public static TRect Bounds([In] int ALeft, [In] int ATop, [In] int AWidth, [In] int AHeight) { return Create(ALeft, ATop, ALeft + AWidth, ATop + AHeight); }
    public static TRect Empty() { return Create(0, 0, 0, 0); }
    
    public override String ToString()
    {
      // Reports the top-left corner as X and Y, then the derived width and height rather than the
      // right and bottom edges.
      return "{X="+this.Left.ToString()+",Y="+this.Top.ToString()+",Width="+this.GetWidth().ToString()+",Height="+this.GetHeight().ToString()+"}";
    }
    
    [BrowsableAttribute(false)]
    public TPoint TopLeft
    {
      get {return TPoint.Create(this.Left, this.Top); }
      // Setting TopLeft moves only that corner while Right and Bottom stay put, so the width and
      // height change.
      [param:In]
      set { Left = value.X; Top = value.Y;}
    }
    
    [BrowsableAttribute(false)]
    public TPoint BottomRight
    {
      get {return TPoint.Create(this.Right, this.Bottom); }
      [param:In]
      set { Right = value.X; Bottom = value.Y;}
    }
    
    public int GetWidth() { return Right - Left; }
    public int GetHeight() { return Bottom - Top; }
    public TSize GetSize() { return TSize.Create(this.GetWidth(), this.GetHeight()); }
    /// <summary>
    /// Integer division truncates toward zero: Left 10 and Right 21 give width 11 and half 5, so X
    /// is 15, and an odd size puts the center toward Left and Top.
    /// </summary>
    public TPoint GetCenterPoint() { return TPoint.Create((this.GetWidth()/2)+Left, (this.GetHeight()/2)+Top); }
    /// <summary>
    /// A rectangle counts as empty when it has zero width or height or is inverted, so (5,5,5,9)
    /// and (10,0,0,10) are both empty.
    /// </summary>
    public bool IsEmpty() { return (Right <= Left) || (Bottom <= Top); }
    public bool Equals([In] TRect Value) { return (Left == Value.Left) && (Top == Value.Top) && (Right == Value.Right) && (Bottom == Value.Bottom); }
    public bool Equals([In] TSize Value) { return Value.Equals(this.GetSize()); }
    /// <summary>
    /// Edges are half-open: for (0,0,10,10) the point (9,9) is inside and (10,10) is not.
    /// </summary>
    public bool Contains([In] int X, [In] int Y) { return (X >= Left) && (Y >= Top) && (X < Right) && (Y < Bottom); }
    public bool Contains([In] TPoint Value) { return this.Contains(Value.X, Value.Y); }
    public bool Contains([In] TRect Value) { return (Value.Left >= Left) && (Value.Top >= Top) && (Value.Right < Right) && (Value.Bottom < Bottom); }
    /// <summary>
    /// The comparisons are strict, so rectangles that only share an edge, such as (0,0,10,10) and
    /// (10,0,20,10), do not intersect.
    /// </summary>
    public bool Intersects([In] TRect Other) { return (Left < Other.Right) && (Right > Other.Left) && (Top < Other.Bottom) && (Bottom > Other.Top); }
    /// <summary>
    /// Takes the larger left and top and the smaller right and bottom: (0,0,10,10) with (5,5,20,20)
    /// gives (5,5,10,10). Disjoint inputs give an inverted rectangle such as (20,0,10,10) rather
    /// than an empty one.
    /// </summary>
    public TRect GetIntersect([In] TRect Other) { return Create(IfThen(Other.Left > Left, Other.Left, Left), IfThen(Other.Top > Top, Other.Top, Top), IfThen(Other.Right < Right, Other.Right, Right), IfThen(Other.Bottom < Bottom, Other.Bottom, Bottom)); }
    /// <summary>
    /// Reports whether the overlap has any area and replaces an empty or inverted result with
    /// (0,0,0,0).
    /// </summary>
    public bool GetIntersect([In] TRect Other, out TRect AResult)
    {
      AResult = this.GetIntersect(Other);
      bool Result = !AResult.IsEmpty();
      if(!Result) AResult = Empty();
      return Result;
    }
    /// <summary>
    /// An empty Other returns this rectangle unchanged. Otherwise the result takes the smaller left
    /// and top and the larger right and bottom, so (0,0,10,10) with (5,5,20,20) gives (0,0,20,20).
    /// </summary>
    public TRect GetUnion([In] TRect Other)
    {
      if(Other.IsEmpty()) return this;
      else return Create(IfThen(Other.Left < Left, Other.Left, Left), IfThen(Other.Top < Top, Other.Top, Top), IfThen(Other.Right > Right, Other.Right, Right), IfThen(Other.Bottom > Bottom, Other.Bottom, Bottom));
    }
    /// <summary>
    /// The combined bounds are empty only when both inputs are empty, and in that case this returns
    /// false with the all-zero rectangle.
    /// </summary>
    public bool GetUnion([In] TRect Other, out TRect AResult)
    {
      AResult = this.GetUnion(Other);
      bool Result = !AResult.IsEmpty();
      if(!Result) AResult = Empty();
      return Result;
    }
    public TRect GetOffset([In] int X, [In] int Y) { return Create(Left+X, Top+Y, Right+X, Bottom+Y); }
    public TRect GetOffset([In] TPoint Value) { return this.GetOffset(Value.X, Value.Y); }
    /// <summary>
    /// Each side moves out by the delta, so the width changes by twice DeltaWidth; negative deltas
    /// shrink the rectangle and can invert it.
    /// </summary>
    public TRect GetInflate([In] int DeltaWidth, [In] int DeltaHeight) { return Create(Left-DeltaWidth, Top-DeltaHeight, Right+DeltaWidth, Bottom+DeltaHeight); }
    public TRect GetInflate([In] TPoint Delta) { return this.GetInflate(Delta.X, Delta.Y); }
    
    /// <summary>
    /// Forces the Unit type's static constructor to run before this type's statics are first used.
    /// </summary>
    static TRect()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  
  [StructLayout(LayoutKind.Sequential,Pack=1)]
  public struct TSize
  {
    public int Width;
    public int Height;
    
    public static TSize Create([In] int AW, [In] int AH) { TSize Result; Result.Width = AW; Result.Height = AH; return Result; }
    
    public static TSize Empty() { return Create(0, 0); }
    
    public override String ToString()
    {
      return "{Width="+this.Width.ToString()+",Height="+this.Height.ToString()+"}";
    }
    
    /// <summary>
    /// cx and cy read and write the same storage as Width and Height, and Browsable(false) hides
    /// them from designer property lists.
    /// </summary>
    [BrowsableAttribute(false)]
    public int cx
    {
      get { return this.Width;}
      [param:In]
      set { Width = value;}
    }
    
    [BrowsableAttribute(false)]
    public int cy
    {
      get { return this.Height;}
      [param:In]
      set { Height = value;}
    }
    
    public bool IsEmpty() { return (Width <= 0) && (Height <= 0); }
    public bool Equals([In] int AW, [In] int AH) { return (Width == AW) && (Height == AH); }
    public bool Equals([In] TSize Value) { return this.Equals(Value.Width, Value.Height); }
    
    static TSize()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  
  [StructLayout(LayoutKind.Sequential,Pack=1)]
  public struct TPoint
  {
    public int X;
    public int Y;
    
    public static TPoint Create([In] int AX, [In] int AY) { TPoint Result; Result.X = AX; Result.Y = AY; return Result; }
    
    public static TPoint Empty() { return Create(0, 0); }
    
    public override String ToString()
    {
      return "{X="+this.X.ToString()+",Y="+this.Y.ToString()+"}";
    }
    
    public int Left() { return X; }
    public int Top() { return Y; }
    /// <summary>
    /// IsEmpty matches only the origin (0,0), and IsInvalid matches only (-1,-1).
    /// </summary>
    public bool IsEmpty() { return (X == 0) && (Y == 0); }
    public bool IsInvalid() { return (X == -1) && (Y == -1); }
    public bool Equals([In] int AX, [In] int AY) { return (X == AX) && (Y == AY); }
    public bool Equals([In] TPoint Value) { return (X == Value.X) && (Y == Value.Y); }
    
    static TPoint()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  
  [StructLayout(LayoutKind.Sequential,Pack=1)]
  public struct TSmallPoint
  {
    /// <summary>
    /// Same shape as TPoint but with 16-bit coordinates, so with Pack=1 a value takes 4 bytes.
    /// </summary>
    public short X;
    public short Y;
    
    public static TSmallPoint Create([In] short AX, [In] short AY) { TSmallPoint Result; Result.X = AX; Result.Y = AY; return Result; }
    
    public static TSmallPoint Empty() { return Create(0, 0); }
    
    public override String ToString()
    {
      return "{X="+this.X.ToString()+",Y="+this.Y.ToString()+"}";
    }
    
    public short Left() { return X; }
    public short Top() { return Y; }
    public bool IsEmpty() { return (X == 0) && (Y == 0); }
    public bool IsInvalid() { return (X == -1) && (Y == -1); }
    public bool Equals([In] short AX, [In] short AY) { return (X == AX) && (Y == AY); }
    public bool Equals([In] TSmallPoint Value) { return (X == Value.X) && (Y == Value.Y); }
    
    static TSmallPoint()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  
}
