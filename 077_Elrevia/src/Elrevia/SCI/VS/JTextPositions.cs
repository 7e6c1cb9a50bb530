/*
 * Adapts a text-position object to the com.tormera SciTextPositions interface by forwarding the
 * explicit getStartOffset and getEndOffset calls to the wrapped object's StartOffset and EndOffset
 * properties.
 */
using com.tormera.openapi.sci;
using com.tormera.openapi.sci.delta;

namespace Elrevia.SCI.VS{
public  class JTextPositions : com.tormera.openapi.sci.SciTextPositions
{
    public JTextPositions(SciTextPositions tp)
    {
      theSciTextPositions = tp;
    }

    int com.tormera.openapi.sci.SciTextPositions.getEndOffset()
    {
      return theSciTextPositions.EndOffset;
    }

    int com.tormera.openapi.sci.SciTextPositions.getStartOffset()
    {
      return theSciTextPositions.StartOffset;
    }


    private SciTextPositions theSciTextPositions;
  }

}
