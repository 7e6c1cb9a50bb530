using Elrevia.Together.OpenAPI3.Model.Elements;

/// <summary>
/// Immutable record of one property change, with its old and new values as strings.
/// </summary>
internal class PropertyChange : PropertyChangedDetail {
    private string propertyName;
    private string oldValue;
    private string newValue;

    public PropertyChange(string sPropertyName, string sOldValue, string sNewValue) {
        this.propertyName = sPropertyName;
        this.oldValue = sOldValue;
        this.newValue = sNewValue;
    }
    /******************************************************************************
    * Gets the name of the property that was changed.
    *
    * @return The name of the changed property.
    *****************************************************************************/
    public string PropertyName {
        get { return this.propertyName; }
    }

    /*****************************************************************************
    * Gets the old value of the changed property.
    *
    * @return The old property value.
    *****************************************************************************/
    public string OldValue {
        get { return this.oldValue; }
    }
    /*****************************************************************************
    * Gets the new value of the changed property.
    *
    * @return The new property value.
    *****************************************************************************/
    public string NewValue {
        get { return this.newValue; }
    }

    /******************************************************************************
    * Gets whether the changed property is the element's name.
    *
    * @return IsRenamed.
    ******************************************************************************/
    public bool IsRenamed {
        // A rename is recognised only by the exact, case-sensitive name "$name". A null name is
        // not a rename.
        get { return ("$name".Equals(this.propertyName)) || ("$name".Equals(this.propertyName)); }
    }
}
