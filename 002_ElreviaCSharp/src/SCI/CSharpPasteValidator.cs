using Elrevia.SCI;

namespace Elrevia.CSharp.SCI
{
	/// <summary>
	/// Decides which element kinds may be pasted into which container kind; any pair not listed is
	/// rejected.
	/// </summary>
	public class CSharpPasteValidator
    {
		/// <summary>
		/// A namespace takes type declarations and nested namespaces, a class or interface takes
		/// members and nested types, a struct takes only methods, fields, properties and indexers,
		/// and an enum takes only constants.
		/// </summary>
		static public bool IsValidMember(SciElementKind containerKind, SciElementKind memberKind)
        {
			switch (containerKind)
            {
                case (SciElementKind.skNamespace):
                    {
                        switch (memberKind)
                        {
                            case (SciElementKind.skClass):
                            case (SciElementKind.skInterface):
                            case (SciElementKind.skStruct):
                            case (SciElementKind.skEnum):
                            case (SciElementKind.skDelegate):
                            case (SciElementKind.skNamespace):
                                return true;
                        }
                    }
                    break;
                // Classes and interfaces share one list, so an interface accepts fields,
                // constructors and nested types just as a class does.
                case (SciElementKind.skClass):
                case (SciElementKind.skInterface):
                    switch (memberKind)
                    {
                        case (SciElementKind.skMethod):
                        case (SciElementKind.skField):
                        case (SciElementKind.skProperty):
                        case (SciElementKind.skIndexer):
                        case (SciElementKind.skEvent):
                        case (SciElementKind.skClass):
                        case (SciElementKind.skStruct):
                        case (SciElementKind.skEnum):
                        case (SciElementKind.skConstructor):
                        case (SciElementKind.skConstant):
                        case (SciElementKind.skInterface):
                        case (SciElementKind.skDelegate):
                            {
                                return true;
                            }
                    }
                    break;
                case (SciElementKind.skStruct):
                    {
                        switch (memberKind)
                        {
                            case (SciElementKind.skMethod):
                            case (SciElementKind.skField):
                            case (SciElementKind.skProperty):
                            case (SciElementKind.skIndexer):
                                return true;
                        }
                    }
                    break;
                case (SciElementKind.skEnum):
                    {
                        switch (memberKind)
                        {
                            case (SciElementKind.skConstant):
                                return true;
                        }
                    }
                    break;
                // A delegate never accepts members, and any container kind not named here also
                // falls through to false.
                case (SciElementKind.skDelegate):
                    {
                        return false;
                    }
            }
            return false;
        }
    }
}
