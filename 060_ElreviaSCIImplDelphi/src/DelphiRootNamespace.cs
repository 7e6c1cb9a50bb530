/*
 * Root namespace for a Delphi project that accepts pasted namespaces or namespace copies only; any
 * other object is refused before the base class's own paste rules run.
 */
using Elrevia.SCI.Impl.Common;
using Elrevia.SCI.Impl.Common.Source;

namespace Elrevia.SCI.Impl.Delphi
{
  public class DelphiRootNamespace : SourceRootNamespace
  {
    internal DelphiRootNamespace( string name, SourceNamespace parent, SourceProject project )
      : base( name, parent, project )
    {
    }

    protected override bool CanPaste( SciObject obj, SciObject anchor, bool before )
    {
      if( !(obj is SourceNamespaceCopy) &&
        !(obj is SourceNamespace) )
      {
        return false;
      }

      return base.CanPaste( obj, anchor, before );
    }
    protected override SciObject Paste( SciObject obj, SciObject anchor, bool before )
    {
      // Paste repeats the check itself, so a refused object yields null rather than reaching the
      // base paste.
      if( !CanPaste( obj, anchor, before ) )
      {
        return null;
      }
      return base.Paste( obj, anchor, before );
    }
  }
}
