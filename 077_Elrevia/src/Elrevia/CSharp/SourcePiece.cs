/*
 * Declares a pull source of text slices, each a char-array window of offset plus length.
 */
namespace Elrevia.CSharp
{
  public interface ISourcePieces
  {
    SourcePiece GetNext();
  }

  public struct SourcePiece
  {
    public char[] text;
    public int offset;
    public int length;
  }
}
