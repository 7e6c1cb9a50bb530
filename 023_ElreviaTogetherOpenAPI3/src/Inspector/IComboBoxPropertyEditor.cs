/*
 * Property editor that supplies a list of values and an ExclusiveValues flag.
 */
using System;

namespace Elrevia.Together.OpenAPI3.Inspector
{
    public interface IComboBoxPropertyEditor : IPropertyEditor
    {
        String[] GetValues();

        bool ExclusiveValues
        {get;}
    }
}
