/*
 * Decides whether a source element of one kind may be placed directly inside a container of
 * another kind, using nested switches that act as a table of allowed pairs.
 */
using Elrevia.SCI;

namespace Elrevia.CSharp.SCI
{
	public class CSharpPasteValidator
    {
		/// <summary>
		/// Returns true only for the pairs listed below. A container kind that is not handled here,
		/// such as Method or Field, skips the outer switch and reaches the final false.
		/// </summary>
		static public bool IsValidMember(SciElementKind containerKind, SciElementKind memberKind)
        {
			switch (containerKind)
            {
                // A namespace accepts classes, interfaces, structs, enums, delegates and nested
                // namespaces. Any other member kind leaves the inner switch and breaks to false.
                case (SciElementKind.Namespace):
                    {
                        switch (memberKind)
                        {
                            case (SciElementKind.Class):
                            case (SciElementKind.Interface):
                            case (SciElementKind.Struct):
                            case (SciElementKind.Enum):
                            case (SciElementKind.Delegate):
                            case (SciElementKind.Namespace):
                                return true;
                        }
                    }
                    break;
                // Class and Interface share one list, so (Interface, Field) returns true just as
                // (Class, Field) does.
                case (SciElementKind.Class):
                case (SciElementKind.Interface):
                    switch (memberKind)
                    {
                        case (SciElementKind.Method):
                        case (SciElementKind.Field):
                        case (SciElementKind.Property):
                        case (SciElementKind.Indexer):
                        case (SciElementKind.Event):
                        case (SciElementKind.Class):
                        case (SciElementKind.Struct):
                        case (SciElementKind.Enum):
                        case (SciElementKind.Constructor):
                        case (SciElementKind.Interface):
                        case (SciElementKind.Delegate):
                            {
                                return true;
                            }
                    }
                    break;
                // A struct accepts only methods, fields, properties and indexers, so (Struct,
                // Constructor) and (Struct, Class) both return false.
                case (SciElementKind.Struct):
                    {
                        switch (memberKind)
                        {
                            case (SciElementKind.Method):
                            case (SciElementKind.Field):
                            case (SciElementKind.Property):
                            case (SciElementKind.Indexer):
                                return true;
                        }
                    }
                    break;
                // An enum accepts only fields.
                case (SciElementKind.Enum):
                    {
                        switch (memberKind)
                        {
                            case (SciElementKind.Field):
                                return true;
                        }
                    }
                    break;
                // A delegate accepts no member of any kind.
                case (SciElementKind.Delegate):
                    {
                        return false;
                    }
            }
            // Reached when the container kind is not listed, or when no inner case matched the
            // member kind.
            return false;
        }
    }
}
