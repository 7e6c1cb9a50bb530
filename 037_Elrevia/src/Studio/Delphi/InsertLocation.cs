/*
 * Pairs a scope-and-reference callback with a choice between interface and implementation
 * sections.
 */
using Elrevia.Delphi;

namespace Elrevia.Studio.Delphi
{
    delegate void SourceReferenceFound(Elrevia.Delphi.Node scope, Elrevia.Delphi.Node reference);

    enum InsertLocation
    {
        InterfaceSection,
        ImplementationSection
    }
}
