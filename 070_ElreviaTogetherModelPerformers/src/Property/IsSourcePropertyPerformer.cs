namespace Elrevia.Together.ModelPerformers.Property
{
  using Elrevia.Together.OpenAPI3.Model.Elements;
  using Elrevia.Together.ModelPerformers.Basics;
  using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
  using Elrevia.Together.OpenAPI3.SCI;

  /// <summary>
  /// <p>
  /// Factory for IsSourcePropertyPerformer.<br>
  /// </p>
  /// </summary>
  public class IsSourcePropertyPerformerFactory : PerformerFactory
  {
    /// <summary>
    /// Creates new IsSourcePropertyPerformer.
    /// </summary>
    /// <returns>
    ///  IsSourcePropertyPerformer that reports whether an element is a source element.
    /// </returns>
    public Performer createPerformer()
    {
      return new IsSourcePropertyPerformer();
    }
  }

  /// <summary>
  /// Retrieves the is source property. The property is true if the entity is source
  /// element.
  /// </summary>
  public class IsSourcePropertyPerformer : SciPropertyPerformer
  {
    //the code of the Get action
    private const int ACTION_GET = 1;

    #region Constructors

    /// <summary>
    /// Constructs a new instance.
    /// </summary>
    public IsSourcePropertyPerformer()
    {
    }

    #endregion

    #region Methods
    /// <summary>
    /// Processes the <code>Get</code> action.
    /// </summary>
    ///<param name="action">
    ///  the identifier of the action to be performed.
    ///</param> 
    protected override void DoPerform(int action)
    {
      int actionCode = action;
      switch (actionCode)
      {
        case ACTION_GET :
          // The result is true whenever DoGetValue returns any non-null value, even an empty
          // string.
          PerformerOutput.AsObject = DoGetValue(PropertyOwner, PropertyName) != null;
          break;
        default:
          base.DoPerform(action);
          break;
      }
    }

    /// <summary>
    /// Gets the value of the is source property.
    /// </summary>
    /// <param name="element">the element to check</param>
    /// <param name="propertyName">the name of the property - not used here</param>
    /// <returns>returns empty string if the entity is source element</returns>
    protected override string DoGetValue(Element element, string propertyName)
    {
      // Empty string marks a source element and null marks a non-source one; callers must test for
      // null, not for the text.
      return SciHelperAccess.SciHelper.FindSciElement(element) != null ? "" : null;
    }

    /// <summary>
    /// Sets the <code>Source</code> property.
    /// </summary>
    /// <param name="propertyName">the name of the property - not used here</param>
    /// <param name="propertyValue">the value of the property - not used</param>
    /// <param name="element">a reference to an <code>Element</code></param>
    /// <returns>false - this property is read only</returns>
    protected override bool DoCanSetValue(string propertyName, string propertyValue, Element element)
    {
      // Always false, so the property is read-only.
      return false;
    }

    /// <summary>
    /// @see OpenAPI documentation
    /// </summary>
    protected override bool DoHasProperty(string sPropName)
    {
      // Claims every property name, so this performer answers whatever name it is asked for.
      return true;
    }
    #endregion
  }
}
