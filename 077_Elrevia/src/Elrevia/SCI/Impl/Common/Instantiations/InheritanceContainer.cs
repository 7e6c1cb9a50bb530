using System;
using System.Collections;

namespace Elrevia.SCI.Impl.Common.Instantiations {
    /// <summary>
    /// An instantiated class as its inheritance lists see it: the template's implements and
    /// extends lists, and the instantiation of each of their inheritances.
    /// </summary>
    internal interface InheritanceContainer {
        IEnumerable Implements { get; }
        IEnumerable Extends { get; }
        IEnumerable GetInheritances(IEnumerable list);
    }

    /// <summary>
    /// An instantiated method or indexer as its parameter list sees it: the instantiation of each
    /// parameter of the template.
    /// </summary>
    internal interface ParameterContainer {
        IEnumerable GetParameters();
    }
}
