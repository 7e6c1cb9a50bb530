/*
 * Accessors for owners of child, generic-parameter and parameter collections; only the parameter
 * accessor is public.
 */
using Elrevia.SCI;
using Elrevia.SCI.Impl.Common;
using Elrevia.SCI.Impl.Common.Source;

namespace Elrevia.SCI.Impl.Common.Source 
{
    internal interface ChildsHolder
    {
        Childs GetChilds();
    }

    internal interface GenericParametersHolder
    {
        GenericParameters GetGenericParameters();
    }

	public interface ParametersHolder
	{
		Parameters GetParameters();
	}
}
