using System;
using System.Collections;
using System.Text;
using Elrevia.SCI;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Cache;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.OpenAPI3.SCI;

namespace Elrevia.Together.ModelPerformers.Properties
{
  /// <summary>
  /// Superclass for model property performers with SCI backend.
  /// Implements the read&amp;write access of model property values and of tags in code.
  /// </summary>
	public abstract class SciPropertyPerformer : BasicPropertyPerformer
	{
    #region BasicPropertyPerformer Methods

    /// <summary>
    /// Returns the value of a Property of a Model Element.
    /// It modifies the DocComment if the Property has already been modified.
    /// </summary>
    /// <param name="element">The <c>Element</c> whose property value is going to be retrieved.</param>
    /// <param name="propName">The name of the Property.</param>
    /// <returns>The value of the Property, or <c>null</c>.</returns>
		protected override string GetValue(Element element, string propName)
		{
			string propValue = null;

			// Without a code element no property can be read, so every property is reported as
			// null rather than as a default such as "False".
			SciElement sciElement = SciUtils.FindCodeElement(element);
			if(sciElement == null)
				return propValue;

      switch(propName)
      {
        // METAMODEL PROPERTIES

        case "$abstract":
          bool isAbstract = sciElement.SciProperties[SciProperty.Abstract];
          propValue = isAbstract.ToString();
          break;
        case "$Body":
          propValue = sciElement.GetText();
          break;
        case "@docComment":
          // The true argument is passed unchanged to the language helper; a missing comment leaves
          // the value null.
          SciComment comment = SciModelAccess.Model.GetLanguageHelper(sciElement.Language).GetComment(sciElement, true);
          if(comment != null)
            propValue = comment.Contents;
          break;
        case "Alias":
        case "@postconditions":
        case "@preconditions":
          propValue = SciUtils.GetChangedDocCommentProperty(sciElement, propName);
          break;
        case "@Associates":
        case "@author":
        case "@Since":
        case "@stereotype":
        case "@Version":
        case "@output":
        case "@semantics":          
          propValue = SciUtils.GetDocCommentPropertyIgnoreCase(sciElement, propName);
          break;
        case "$Extern":
          bool isExtern = sciElement.SciProperties[SciProperty.Extern];
          propValue = isExtern.ToString();
          break;
        case "$file":
          // A class split into several parts reports the file of its first part, so a partial
          // class always gives one stable file name.
          if(sciElement is SciClass)
          {
            SciClass sciClass = sciElement as SciClass;
            if(sciClass.IsSingleParted) 
              propValue = sciElement.ContainingFile.QualifiedName;
            else
              propValue = sciClass.Parts[0].ContainingFile.QualifiedName;
          }
          else
          {
            propValue = sciElement.ContainingFile.QualifiedName;
          }
          break;
        case "$language":
          propValue = sciElement.Language;
          break;
        case "$name":
          propValue = sciElement.Name;
          break;
        case "@New":
          bool isNew = sciElement.SciProperties[SciProperty.New];
          propValue = isNew.ToString();
          break;
        case "$Override":
          bool isOverride = sciElement.SciProperties[SciProperty.Override];
          propValue = isOverride.ToString();
          break;
        case "$Params":
          if(!(sciElement is SciFunction))
            break;
          propValue = EraseCommentOut(((SciFunction)sciElement).ParameterList.Text);
          break;
        case "@persistent":
          propValue = SciUtils.GetBooleanDocCommentPropertyIgnoreCase(sciElement, propName);
          // A "$persistence" tag, when present, overrides "@persistent"; the raw lookup only tests
          // whether the tag exists before its boolean form is read.
          string upper = SciUtils.GetDocCommentPropertyIgnoreCase(sciElement, "$persistence");
          if(upper != null)
            upper = SciUtils.GetBooleanDocCommentPropertyIgnoreCase(sciElement, "$persistence");
          propValue = (upper != null) ? upper : propValue;
          break;
        case "$ReadOnly":
          bool isReadOnly = IsReadOnly(element);
          propValue = isReadOnly.ToString();
          break;
        case "@Static":
          bool isStatic = sciElement.SciProperties[SciProperty.Static];
          propValue = isStatic.ToString();
          break;
        case "$Sealed":
          bool isSealed = sciElement.SciProperties[SciProperty.Final];
          propValue = isSealed.ToString();
          break;
        case "$ReturnTypeName":
        case "$typeName":
          if(!(sciElement is SciFunction))
            break;
          SciElement returnType = ((SciFunction) sciElement).ReturnType.ReferencedElement;
          if(returnType == null)
            break;
          propValue = returnType.QualifiedName;
          break;
        case "$ReturnTypeRefElement":
          if(!(sciElement is SciFunction))
          {
            // "-1" is the sentinel for "no referenced model element"; CanSetValue treats the same
            // value as not settable.
            propValue = "-1";
            break;
          }
          Element element2 = SciHelperAccess.SciHelper.FindModelNode(((SciFunction)sciElement).ReturnType.ReferencedElement);
          propValue = (element2 == null) ? "-1" : element2.getUniqueName().getID().ToString();
          break;
        case "$Virtual":
          propValue = sciElement.SciProperties[SciProperty.Virtual].ToString();
          break;
        case "@visibility":
          // Access is worked out relative to the parent's code element, because the effective
          // visibility can depend on the containing type.
          SciElement parentSciElement = SciUtils.FindCodeElement(ModelSearchHelper.GetEntity(element).getParent());
          propValue = SciUtils.GetSciElementAccess(sciElement, parentSciElement);
          break;
        case "$qualified_name":          
          propValue = sciElement.QualifiedName;
          break;
        case "$attributesectionText":
          propValue = SciUtils.GetAttributesText(sciElement);
          break;
        case "$libraryImport":
          // This property is always reported as null, so Properties() leaves it out of the list.
          propValue = null;
          break;
        case "$nullable" : 
          break;
        // OTHERS
        // if we don't implement the switch case of a property,
        // we assume that this property is a DocComment property
        default:
          // Any name not handled above is read as a doc comment tag, matched without regard to
          // case.
          propValue = SciUtils.GetDocCommentPropertyIgnoreCase(sciElement, propName);
          break;
      }

      return propValue;
    }

    /// <summary>
    /// Checks if the given Property of the Element can be set.
    /// </summary>
    /// <param name="element">The <c>Element</c> whose property value is going to be changed.</param>
    /// <param name="propName">The name of the Property.</param>
    /// <param name="propValue">The new value for the Property.</param>
    /// <param name="template">The template if existing</param>
    /// <returns><c>true</c> if the property can be set, otherwise <c>false</c>.</returns>
    protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
    {
      bool canSet = false;

      SciElement sciElement = SciUtils.FindCodeElement(element, template);
      // The parent is looked up before the null check because several modifier rules depend on the
      // containing type.
      SciElement parentSciElement = SciUtils.FindCodeElement(ModelSearchHelper.GetEntity(element).getParent());
      if(sciElement == null)
        return canSet;

      switch(propName)
      {
        // METAMODEL PROPERTIES
        case "$abstract":
          // Only the exact string "True" counts as true; "true" or null ask whether the modifier
          // can be cleared.
          canSet = SciUtils.CanSetSciProperty(sciElement, parentSciElement, SciProperty.Abstract, bool.TrueString.Equals(propValue));
          break;
        case "@Associates":
          // An empty or blank value clears the association and is always allowed.
          if(propValue == null || propValue.Trim().Length == 0)
          {
            canSet = true;
            break;
          }
          Entity associatedClass = SciHelperAccess.SciHelper.FindClassByFQName(propValue, element);
          if(associatedClass == null)
            break;
          string registrationClass = associatedClass.getPropertyValue("$registrationClass");
          MetaInfo metaInfo = ModelAccess.getInstance().getMetaInfo(registrationClass);
          // Only a type-like metatype can be associated; anything else, or an unknown class name,
          // is vetoed.
          canSet = metaInfo.TheMetaType == "mt:Class" || metaInfo.TheMetaType == "mt:Struct" || metaInfo.TheMetaType == "mt:Interface"
            || metaInfo.TheMetaType == "mt:Delegate" || metaInfo.TheMetaType == "mt:Enum" || metaInfo.TheMetaType == "mt:Union";
          break;
        case "$Body":
          // The body is read-only through this performer; "$Body" has no case in SetValue.
          canSet = false;
          break;
        case "Alias":
        case "@author":
        case "@persistent":
        case "@Since":
        case "@stereotype":
        case "@Version":
        case "@postconditions":
        case "@preconditions":
        case "@output":
        case "@semantics": 
          canSet = true;
          break;
        case "$Extern":
          canSet = SciUtils.CanSetSciProperty(sciElement, parentSciElement, SciProperty.Extern, bool.TrueString.Equals(propValue));
          break;
        case "$name":
          if(propValue == null || propValue.Trim().Length <= 0)
            break;
          canSet = sciElement.CanSetName(propValue);
          break;
        case "@New":
          canSet = SciUtils.CanSetSciProperty(sciElement, parentSciElement, SciProperty.New, bool.TrueString.Equals(propValue));
          break;
        case "$Override":
          canSet = SciUtils.CanSetSciProperty(sciElement, parentSciElement, SciProperty.Override, bool.TrueString.Equals(propValue));
          break;
        case "$Params":
          if(!(sciElement is SciFunction))
            break;
          canSet = ((SciFunction) sciElement).ParameterList.CanSetText(propValue);
          break;
        case "@Static":
          canSet = SciUtils.CanSetSciProperty(sciElement, parentSciElement, SciProperty.Static, bool.TrueString.Equals(propValue));
          break;
        case "$Sealed":
          canSet = SciUtils.CanSetSciProperty(sciElement, parentSciElement, SciProperty.Final, bool.TrueString.Equals(propValue));
          break;
        case "$shortType":
        case "$typeName":
        case "$ReturnTypeName":
        case "$ReturnValue":
          if(!(sciElement is SciFunction))
            break;
          // A literal type text is tried first; if it is rejected, the text may still name a
          // generic instantiation, which is accepted as a referenced element.
          canSet = ((SciFunction) sciElement).ReturnType.CanSetText(propValue);
          if(canSet)
            break;
          SciTemplateInstantiation templateInstantiation = SciUtils.Generics.FindTemplateInstantiationForUsageText(propValue, sciElement);
          if(templateInstantiation == null)
            break;
          canSet = ((SciFunction)sciElement).ReturnType.CanSetReferencedElement(templateInstantiation);
          break;
        case "$ReturnTypeRefElement":
          if(!(sciElement is SciFunction))
          {            
            canSet = false;
            break;
          }
          int uniqueNameID;
          try
          {
            // Convert.ToInt32 returns 0 for null; an OverflowException is not caught here.
            uniqueNameID = Convert.ToInt32(propValue);
          }
          catch(FormatException)
          {
            uniqueNameID = -1;
            break;
          }
          if(uniqueNameID == -1) 
            break;
          Element refElement = ModelAccess.getInstance().findElement(uniqueNameID);
          SciElement sciRefElement = SciUtils.FindCodeElement(refElement);
          canSet = ((SciFunction)sciElement).ReturnType.CanSetReferencedElement(sciRefElement);
          break;
        case "$Virtual":
          canSet = SciUtils.CanSetSciProperty(sciElement, parentSciElement, SciProperty.Virtual, bool.TrueString.Equals(propValue));
          break;
        case "@visibility":
          canSet = SciUtils.CanSetSciElementAccess(sciElement, parentSciElement, propValue);
          break;
        case "$attributesectionText":
          canSet = SciUtils.CanSetAttributesText(sciElement, propValue);
          break;
        // OTHERS
        // if we don't implement the switch case of a property,
        // we assume that this property is a DocComment property
        default:				
          canSet = true;
          break;
      }

      // A refusal never returns false; it throws a VetoException carrying a readable message, so
      // callers must handle the exception.
      if(!canSet)
        throw new VetoException(GetErrorMessage(element,propName,propValue));            

      return canSet;
    }

    /// <summary>
    /// Generates a veto message.
    /// </summary>
    /// <param name="element">The element for which the veto is thrown</param>
    /// <param name="propName">The name of the property of the element</param>
    /// <param name="propValue">The new value to be set for the property of the element</param>
    /// <returns>The veto message as string.</returns>
    protected virtual string GetErrorMessage(Element element, string propName, string propValue)
    {
      string message=null;
      switch(propName)
      {
        case "$shortType":
        case "$typeName":
          // Type and return type changes get messages of their own; every other refusal uses the
          // generic property message.
          message = InplaceUtils.GetCannotSetTypeMessage(propValue);
          break;
        case "$ReturnTypeName":
          message = InplaceUtils.GetCannotSetReturnTypeMessage(propValue);
          break;
        case "@visibility":
          message = Elrevia.Together.InternalAPI.Util.InplaceUtils.GetCannotSetVisibilityMessage(propValue, element);
          break;
        default:
          message = Elrevia.Together.InternalAPI.Util.InplaceUtils.GetCannotSetPropertyMessage(propName, propValue, element);
          break;
      }

      return message;
    }

    /// <summary>
    /// Changes a Property of an Element to a new value.
    /// </summary>
    /// <param name="element">The <c>Element</c> whose property value is going to be changed.</param>
    /// <param name="propName">The name of the Property.</param>
    /// <param name="propValue">The new value for the Property.</param>
    /// <param name="aTemplate">The template if existing.</param>
    /// <returns>The Property containing the new value.</returns>
		protected override Property SetValue(Element element, string propName, string propValue, Element aTemplate)
		{
			bool success = false;

			SciElement sciElement = SciUtils.FindCodeElement(element, aTemplate);
			if(sciElement == null) 
        return null;
      SciElement parentSciElement = SciUtils.FindCodeElement(ModelSearchHelper.GetEntity(element).getParent());
      switch(propName)
      {
        // METAMODEL PROPERTIES

        case "$abstract":
          success = SciUtils.SetSciProperty(sciElement, SciProperty.Abstract, bool.TrueString.Equals(propValue));
          break;
        case "@Associates":
          success = SciUtils.SetDocCommentPropertyLowercase(sciElement, propName, propValue);
          break;
        case "@persistent":
          // The "$persistence" tag is removed first so that it cannot override the new
          // "@persistent" value on the next read.
          SciTag @persistence = sciElement.TagList.GetTag(SciUtils.ReplaceNonXmlChars("$persistence"));
          if(@persistence != null) 
            SciUtils.RemoveSciTag(@persistence);
          // An empty value writes a bare flag tag, and null removes the tag.
          success = SciUtils.SetBooleanDocCommentPropertyLowercase(sciElement, propName,bool.TrueString.Equals(propValue) ? "" : null);
          break;
        case "Alias":
        case "@postconditions":
        case "@preconditions":
          success = SciUtils.SetChangedDocCommentProperty(sciElement, propName, propValue);
          break;
        case "@author":
        case "@output": 
        case "@semantics":
        case "@Since":
        case "@stereotype":
        case "@Version":
          success = SciUtils.SetDocCommentPropertyLowercase(sciElement, propName, propValue);
          break;
        case "$Extern":
          success = SciUtils.SetSciProperty(sciElement, SciProperty.Extern, bool.TrueString.Equals(propValue));
          break;
        case "$name":
          sciElement.Name = propValue;
          success = true;
          break;
        case "@New":
          // "new" (hiding) is only written when the parent is a class, interface or struct;
          // otherwise the change returns null.
          Entity parentEntity = ModelSearchHelper.GetEntity(element).getParent() as Entity;
          string parentRC = parentEntity.getPropertyValue("$registrationClass");
          MetaInfo mi = ModelAccess.getInstance().getMetaInfo(parentRC);
          if(!"mt:Class".Equals(mi.TheMetaType) && !"mt:Interface".Equals(mi.TheMetaType) && !"mt:Struct".Equals(mi.TheMetaType))
            break;
          success = SciUtils.SetSciProperty(sciElement, SciProperty.New, bool.TrueString.Equals(propValue));
          break;
        case "$Override":
          success = SciUtils.SetSciProperty(sciElement, SciProperty.Override, bool.TrueString.Equals(propValue));
          break;
        case "$Params":
          if(!(sciElement is SciFunction))
            break;
          ((SciFunction) sciElement).ParameterList.Text = propValue;
          success = true;
          break;
        case "@Static":
          success = SciUtils.SetSciProperty(sciElement, SciProperty.Static, bool.TrueString.Equals(propValue));
          break;
        case "$Sealed":
          success = SciUtils.SetSciProperty(sciElement, SciProperty.Final, bool.TrueString.Equals(propValue));
          break;
        case "$shortType":
        case "$typeName":
        case "$ReturnTypeName":
        case "$ReturnValue":
          if(!(sciElement is SciFunction))
            break;

          // If setting the type text fails, the value is retried as a generic instantiation, and
          // success is taken from whether the reference actually changed.
          if(!(success = SciUtils.SetType(sciElement, propValue, ((SciFunction)sciElement).ReturnType)))
          {
            SciTemplateInstantiation templateInstantiation = SciUtils.Generics.FindTemplateInstantiationForUsageText(propValue, sciElement);
            if(templateInstantiation != null)
            {
              ((SciFunction)sciElement).ReturnType.ReferencedElement = templateInstantiation;
              success = ((SciFunction)sciElement).ReturnType.ReferencedElement == templateInstantiation;
            }
          }
          // The cached type properties are cleared so that later reads show the new type. Success
          // is then forced to true whatever the outcome above.
          ClearTypePropertiesCache(element); 
          success = true;
          break;
        case "$ReturnTypeRefElement":
          if(!(sciElement is SciFunction))
            break;
          try 
          {
            int uniqueNameID = Convert.ToInt32(propValue);
            Element refElement = ModelAccess.getInstance().findElement(uniqueNameID);
            SciElement sciRefElement = SciUtils.FindCodeElement(refElement);
            ((SciFunction)sciElement).ReturnType.ReferencedElement = sciRefElement;
            success = true;
          }
          catch(FormatException) 
          { 
            success = false;
          }
          // The cache is cleared even when parsing fails, because the reference may have changed
          // before the exception.
          ClearTypePropertiesCache(element); 
          break;
        case "$Virtual":
          success = SciUtils.SetSciProperty(sciElement, SciProperty.Virtual, bool.TrueString.Equals(propValue));
          break;
        case "@visibility":
          success = SciUtils.SetSciElementAccess(sciElement, parentSciElement, propValue);
          break;
        case "$attributesectionText":
          success = SciUtils.SetAttributesText(sciElement, propValue);
          break;
        // OTHERS
        // if we don't implement the switch case of a property,
        // we assume that this property is a DocComment property
        default:
          // Unknown names are written as doc comment tags with lowercased names, the counterpart
          // of the default branch in GetValue.
          success = SciUtils.SetDocCommentPropertyLowercase(sciElement, propName, propValue);
          break;
      }
       
      return success ? new PropertyAdapter(propName, propValue, element) : null;
		}

    /// <summary>
    /// Checks if the given Property of the Element can be added.
    /// In fact only tags can be added to SciElements.
    /// </summary>
    /// <param name="element">The <c>Element</c> whose property value is going to be changed.</param>
    /// <param name="propName">The name of the Property.</param>
    /// <param name="propValue">The new value for the Property.</param>
    /// <returns><c>true</c> if the property can be set, otherwise <c>false</c>.</returns>
    protected override bool CanAddProperty(Element element, string propName, string propValue)
    {
      bool canAdd = false;

      SciElement sciElement = SciUtils.FindCodeElement(element);
      try 
      {
        // A missing code element throws here; the exception is logged and adding is refused.
        canAdd = !sciElement.ReadOnly;
      }
      catch(Exception e)
      {
        GlobalLog.Instance.TraceException("ModelPerformers", this, e);
      }
      return canAdd;
    }

    /// <summary>
    /// Changes a Property of an Element to a new value.
    /// </summary>
    /// <param name="element">The <c>Element</c> whose property value is going to be changed.</param>
    /// <param name="propName">The name of the Property.</param>
    /// <param name="propValue">The new value for the Property.</param>
    /// <returns>The Property containing the new value.</returns>
    protected override Property AddProperty(Element element, string propName, string propValue)
    {
      Property property = null;

      SciElement sciElement = SciUtils.FindCodeElement(element);
      if(sciElement != null)
      {
        switch(propName)
        {
          case "$Params":
            if(sciElement is SciFunction)
            {
              string value = EraseCommentOut(((SciFunction)sciElement).ParameterList.Text);                          
              // New parameters are appended after a comma, as in "int a" + "string b" giving "int
              // a,string b". If the result is rejected, the text is left unchanged, yet a property
              // is still returned.
              if(value == null || value.Trim().Length == 0)
                value = propValue;
              else
                value = value + "," + propValue;
              if(((SciFunction) sciElement).ParameterList.CanSetText(value))
                ((SciFunction) sciElement).ParameterList.Text = value;
              property = new PropertyAdapter(propName, propValue, element);
            }
            break;
          default:
            string name = SciUtils.ReplaceNonXmlChars(propName);
            // Tool wants to parse data ($Attributes) inside a tag -> replace all XML-Chars with their XML value
            string value2 = SciUtils.EscapeString(propValue);
            try 
            {
              SciTagList tagList = sciElement.TagList;
              if(tagList != null)
              {
                SciTag newTag = SciUtils.GetSciFactory(sciElement).NewTag();
                // The new tag is pasted first and only then named and given a value, since only
                // the pasted instance belongs to the element.
                if(tagList.CanPaste(newTag, null, false))
                {
                  newTag = ((SciTag)(tagList.Paste(newTag, null, false)));
                  newTag.Name = name;
                  newTag.Value = value2;
                  property = new SciTagPropertyAdapter(newTag, element);
                }
              }
            }
            catch(Exception e)
            {
              property = null;
              GlobalLog.Instance.TraceException("ModelPerformers", "SciUtils.AddDocCommentProperty()", e);
            }
             
            break;
        }
      }
      return property;
    }
    /// <summary>
    /// Returns the names of the tags of the sciElement.
    /// </summary>
    /// <param name="element">The element whose tags are retrieved.</param>
    /// <returns>The collection with the names.</returns>
    protected virtual ICollection getTagPropertyNames(Element element)
    {
      Hashset names = new Hashset();
      SciElement sciEl = SciUtils.FindCodeElement(element);
      if(sciEl!=null && sciEl.TagList!=null)
        foreach(SciTag tag in sciEl.TagList.Tags())
          if(tag.Name!=null)
            names.Add(tag.Name);
      return names;
    }
    /// <summary>
    /// Returns a list of PropertyPairs for the element with the complete
    /// names of all declared properties of the element.
    /// </summary>
    /// <param name="element">Element for which the properties are listed.</param>
    /// <param name="propName">The name of the Property. If null or [empty] all properties
    /// are retrieved, otherwise only the one with the given name.</param>
    /// <returns>All Properties.</returns>
    protected override PropertyEnumeration Properties(Element element, string propName)
    {
      IList propertyPairs = new ArrayList();

      if(propName == null || String.Empty.Equals(propName))
      {
        foreach(string name in this.PropertyNames(element))
        {
          string value = GetValue(element, name);
          if(value == null) continue;
          Property p = new PropertyAdapter(name, value, element);
          propertyPairs.Add(p);
        }

        // Only tags whose names are known doc comment forms of declared properties are added, so
        // unrelated tags are not listed twice.
        Hashset tagNames = new Hashset(GetInternalPropertyNames(element));

        SciElement sciEl = SciUtils.FindCodeElement(element);
        if(sciEl!=null && sciEl.TagList!=null)
          foreach(SciTag tag in sciEl.TagList.Tags())
            if(tag.Name!= null && tagNames.Contains(tag.Name))
              propertyPairs.Add(new SciTagPropertyAdapter(tag, element));
      }
      else
      {
        SciElement sciEl = SciUtils.FindCodeElement(element);
        // Tool wants to parse data ($Attributes) inside a tag -> no more mapping of tags
        try 
        {
          if (sciEl!=null && sciEl.TagList != null)
		      {
		        // The name is escaped in the same way AddProperty escapes tags, so a lookup finds
		        // tags written through that path.
		        string tagName = SciUtils.EscapeString(SciUtils.ReplaceNonXmlChars(propName));
		        IEnumerable tags = sciEl.TagList.Tags(tagName);
		        if(tags != null)
		          foreach(SciTag tag in tags)
		            propertyPairs.Add(new SciTagPropertyAdapter(tag, element));
          }
        }
        catch (Exception e)
        {
			GlobalLog.Instance.TraceException("ModelPerformers", this, e);
        }
      }

      return EnumerationConverter.CreatePropertyEnumeration((ArrayList)propertyPairs);
    }
    
    private ArrayList names = null;
    /// <summary>
    /// Returns the property names converted to their doc comment format,
    /// for those names that differ from it.
    /// </summary>
    /// <param name="element">The element to retrieve the property names from.</param>
    /// <returns>Collection of property names.</returns>
    protected override ICollection GetInternalPropertyNames(Element element)
    {
      // The list is built once, from the first element passed in, and then shared by all later
      // calls on this instance.
      if(names == null)
      {
        names = new ArrayList();
        foreach(string name in this.PropertyNames(element))
        {
          string nameInDocComment = SciUtils.ConvertPropertyNameToDocCommentFormat(name);
          if(name != nameInDocComment)
            names.Add(nameInDocComment);
        }
      }

      return names;
    }
    /// <summary>
    /// Checks if the given element is a library element.
    /// </summary>
    /// <param name="element">The classifier element.</param>
    /// <returns>True if in Library.</returns>
    protected bool IsReadOnly(Element element)
    {
      return LibraryUtils.IsLibraryElement(element);
    }

    /// <summary>
    /// Gets the text from a type
    /// </summary>
    /// <param name="type">The SciType</param>
    /// <returns>The text from the type as string.</returns>
    protected virtual string GetTextForRightTypeName(SciType type)
    {
      return type.GetText();
    }

    /// <summary>
    /// Extracts the pure type name from the given type by eliminating the namespace
    /// qualification if the specified <c>nameSpace</c> is contained in the type.
    /// </summary>
    /// <param name="nameSpace">Namespace.</param>
    /// <param name="type">Type containing namespace and type name.</param>
    /// <returns>The type name.</returns>
    protected string GetRightTypeName(string nameSpace, SciType type)
    {
      if(type == null)
        return null;

      string typeName = GetTextForRightTypeName(type);
      string typeNameSpace = null;
      if(typeName != null)
      {
        int pos = typeName.LastIndexOf('.');
        // A leading dot (pos 0) is not treated as a separator; with namespace "A.B", "A.B.C"
        // becomes "C", while "X.C" stays as it is.
        if(pos > 0)
        {
          typeNameSpace = typeName.Substring(0, pos);
          if(nameSpace.Equals(typeNameSpace))
            typeName = typeName.Substring(pos+1, typeName.Length - (pos+1));
        }
      }
      return typeName;
    }

    /// <summary>
    /// Builds a comma separated list of the parameter types of the given parameter list.
    /// </summary>
    /// <param name="parameterList">The parameter list.</param>
    /// <param name="nameSpace">Namespace that is removed from the type names.</param>
    /// <param name="showParamNames">Whether the parameter names are appended to the types.</param>
    /// <returns>Parameter types</returns>
    protected virtual String GetRightParameters(SciParameterList parameterList, string nameSpace, bool showParamNames)
    {
      bool isEmpty = true;
      StringBuilder rightParams = new StringBuilder();
      for (IEnumerator e = parameterList.Parameters.GetEnumerator(); e.MoveNext(); ) 
      {
        SciParameter param = e.Current as SciParameter;
        if(param != null)
        {
          string type = GetRightTypeName( nameSpace, param.Type);
          rightParams.Append(type);
          if(showParamNames)
          {
            rightParams.Append(" ");
            rightParams.Append(param.Name);
          }
          rightParams.Append(",");
          isEmpty = false;
        }
      }
      // The trailing comma is dropped, giving "int,string" and not "int,string,".
      if(!isEmpty)
        rightParams.Remove(rightParams.Length-1,1);
      return rightParams.ToString();
    }

    protected bool IsBodyEmpty(string body)
    {
      bool isEmpty = true;
      if(body != null)
      {
        string tokens = " " + "\n" + "\t" + "\r";
        // Only spaces, tabs and line breaks count as empty; a null body is also empty.
        isEmpty = (body.Trim(tokens.ToCharArray()).Length == 0);
      }
      return isEmpty;
    }

    protected void ClearTypePropertiesCache(Element element)
    {
      PropertyCache propertyCache = element as PropertyCache;
      if(propertyCache != null)
      {
        propertyCache.ClearPropertyCache("$typeName", true);
        propertyCache.ClearPropertyCache("$shortType", true);
        propertyCache.ClearPropertyCache("$TypeRefElement", true);
        propertyCache.ClearPropertyCache("$ReturnTypeName", true);
      }
    }
    protected string EraseCommentOut(string text)
    {
      string result = text;
      if(text != null)
      {
        try 
        {
          int start = text.IndexOf("/*");
          while(start > -1)
          {
            int end = result.IndexOf("*/", start);
            if(end == -1)
              break;
            result = result.Remove(start, end - start + 2);
            start = result.IndexOf("/*");
          }
        }
        catch(Exception e)
        {
          GlobalLog.Instance.TraceException("ModelPerformers", this, e);
        }
      }
      return result;
    }
    #endregion // BasicPropertyPerformer Methods
	}
}
