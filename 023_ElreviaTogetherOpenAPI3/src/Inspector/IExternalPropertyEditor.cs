/*
 * Property editor that takes the current value string and returns an edited one.
 */
using System;
namespace Elrevia.Together.OpenAPI3.Inspector
{
    public interface IExternalPropertyEditor : IPropertyEditor
    {
		String EditValue(String val);
    }
}
