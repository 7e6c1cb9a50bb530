namespace Elrevia.Together.ModelPerformers.Property
{
  using System;
  using System.Collections;
  using Elrevia.Together.OpenAPI3.Model.Enums;
	using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
	using Elrevia.Together.OpenAPI3.Model.Elements;
  using Elrevia.Together.OpenAPI3.Model.Utils.Enums;

  using Elrevia.Together.ModelPerformers.Basics;

  


  /// <summary>
  /// <p>
  /// Factory for MultiTagPropertyPerformer.<br>
  /// </p>
  /// </summary>
  public class MultiTagPropertyPerformerFactory : PerformerFactory
  {
    /// <summary>
    ///  Creates new MultiTagPropertyPerformer.
    /// </summary>
    /// <returns>MultiTagPropertyPerformer that supports read and write custom tagged doc comments.</returns>
    public Performer createPerformer()
    {
      return new MultiTagPropertyPerformer();
    }
  }


  /// <summary>
  /// Performs the read and write operation on the ModelMaker properties.
  /// All properties are read from the multi tagged doc comments
  /// which are associated to entities.
  /// </summary>
  public class MultiTagPropertyPerformer : SciPropertyPerformer
  {
    #region Default Constructor

    /// <summary>
    /// Performs the read and write operation on the ModelMaker properties.
    /// </summary>
    public MultiTagPropertyPerformer()
    {
    }

    #endregion

    #region Override DoGetValue

    /// <summary>
    /// Returns the value associated with the property.
    /// </summary>
    /// <param name="objElement">the Element owning the property</param>
    /// <param name="sPropertyName">the name of the property</param>
    /// <returns>same result as in the base class</returns>
    protected override string DoGetValue(Element objElement, string sPropertyName)
    {
      string result = null;
      SciElement codeElement = CMUtil.FindCodeElement(objElement);
      if (codeElement != null)
      {
        try
        {
          // Errors while reading the doc comment are swallowed, and the property reads as null.
          result = SciUtils.GetDocCommentProperty(codeElement, sPropertyName);
        }
        catch (Exception)
        {
        }
      }

      return result;
    }

    #endregion

    #region Override DoCanSetValue

    /// <summary>
    /// Checks if the property value can be changed.
    /// </summary>
    /// <param name="sPropertyName">the name of the property</param>
    /// <param name="sPropValue">the new value</param>
    /// <param name="objElement">the Element owning the property</param>
    /// <returns>
    /// true addionaly to the result from the base class <br>
    /// false modifications not allowed
    /// </returns>
    protected override bool DoCanSetValue(String sPropertyName, String sPropValue, Element objElement)
    {
      bool result = false;
      SciElement codeElement = CMUtil.FindCodeElement(objElement);
      if (codeElement != null)
      {
        try
        {
          // A read-only code element, or one that throws, cannot be changed.
          result = !codeElement.ReadOnly;
        }
        catch (Exception)
        {
        }
      }

      return result;
    }

    #endregion

    #region Override DoSetValue

    /// <summary>
    /// Sets the value to the property. In the SciElement a custom tagged doc comment is created or the exising is
    /// extended by the property name and value pair.
    /// </summary>
    /// <param name="sPropName">the name of the property.</param>
    /// <param name="sPropValue">the new value.</param>
    /// <param name="objElement">the Element owning the property.</param>
    /// <returns>true addionaly to the base class result <br> false otherwise</returns>
    protected override bool DoSetValue(String sPropName, String sPropValue, Element objElement)
    {
      bool result = false;

      // The value is trimmed before it is written, so surrounding whitespace is never stored.
      string customPropValue = sPropValue == null ? null : sPropValue.Trim();

      SciElement codeElement = CMUtil.FindCodeElement(objElement);
      if (codeElement != null)
      {
        try
        {
          // A failure while writing shows up as false.
          result = SciUtils.SetDocCommentProperty(codeElement, sPropName, customPropValue);
        }
        catch (Exception)
        {
        }
      }

      return result;
    }

    #endregion

    #region Override DoCanAddProperty

    /// <summary>
    /// Checks if we can add to the element another property/tag.
    /// </summary>
    /// <param name="element">the Element owning the property</param>
    /// <returns>If it is possible to add new property to the element.</returns>
    protected override bool DoCanAddProperty(Element element)
    {
      // add new property
      bool result = false;
      SciElement codeElement = CMUtil.FindCodeElement(element);
      if (codeElement != null)
      {
        try
        {
          result = !codeElement.ReadOnly;
        }
        catch (Exception)
        {
        }
      }

      return result;
    }

    #endregion

    #region Override DoAddProperty

    /// <summary>
    /// Adds new property/tag to the element.
    /// </summary>
    /// <param name="element">The element owner of the new property.</param>
    /// <param name="propertyName">The name of the new property.</param>
    /// <param name="propertyValue">The value of the new property.</param>
    /// <returns>A property that can be manipulated in the CUI (Control Unit Interface) and the performers.</returns>
    protected override Property DoAddProperty(Element element, string propertyName, string propertyValue)
    {
      Property property = null;

      SciElement codeElement = CMUtil.FindCodeElement(element);
      if (codeElement != null)
      {
        try
        {
          // If creating the tag fails, null is returned and no property is added.
          SciTag custTag = SciUtils.CreateSciTag(codeElement, propertyName);
          custTag.Value = propertyValue;
          property = new SciTagPropertyAdapter(propertyName, custTag, element);
        }
        catch (Exception)
        {
        }
      }

      return property;
    }

    #endregion

    #region Override DoProperties

    /// <summary>
    /// This method is used by Column View.
    /// </summary>
    /// <param name="element">the element</param>
    /// <param name="sPropertyName">the name of the property which represents the column name</param>
    /// <returns>same result as the base class</returns>
    protected override PropertyEnumeration DoProperties(Element element, string sPropertyName)
    {
      // With no column name, the base class lists the properties.
      if ((sPropertyName == null) || (string.Empty.Equals(sPropertyName)))
      {
        return base.DoProperties(element, sPropertyName);
      }
      else
      {
        ArrayList entities = new ArrayList();
        PropertyEnumeration result = null;
        SciElement codeElement = CMUtil.FindCodeElement(element);

        try
        {
          if (codeElement != null)
          {
            Elrevia.SCI.SciTagList sciTagList = codeElement.TagList;

            if (sciTagList != null)
            {
              // Tag names are looked up after non-XML characters are replaced, while the adapters
              // keep the name as it was given.
              IEnumerator enumerator = sciTagList.Tags(SciUtils.ReplaceNonXmlChars(sPropertyName)).GetEnumerator();
              while (enumerator.MoveNext())
              {
                Elrevia.SCI.SciTag sciTag = (Elrevia.SCI.SciTag) enumerator.Current;
                entities.Add(new SciTagPropertyAdapter(sPropertyName, sciTag, element));
              }
            }
          }
        }
        catch (Exception)
        {
        }
        finally
        {
          // create the PropertyEnumeration from the found tags
          result = EnumerationConverter.CreatePropertyEnumeration(entities);
        }

        return result;
      }
    }

    #endregion
  }
}
