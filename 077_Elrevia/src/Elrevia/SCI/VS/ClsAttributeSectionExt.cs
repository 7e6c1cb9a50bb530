/*
 * Implements the getter-style interface set (getTargetSpecifier, paste, isReadOnly and the like)
 * for the attribute section by forwarding each call to the matching explicit member in the other
 * half of the class. Each method goes through AsSciAttributeSection, AsSciContainer or
 * AsSciObject, because explicit members are reachable only through the interface type. Arguments
 * and results are cast between the two interface families. Enumerations and text positions are
 * wrapped in adapter objects instead of being cast. As a result, each method here behaves exactly
 * like its target in ClsAttributeSection.
 */
using System;
using Elrevia.SCI;
using System.Runtime.CompilerServices;




namespace Elrevia.SCI.VS
{
	public partial class ClsAttributeSection :
		com.tormera.openapi.sci.SciNetAttributeSection,
		com.tormera.openapi.sci.SciObject,
		com.tormera.openapi.sci.SciContainer
	{
   
		#region SciNetAttributeSection Members

    string com.tormera.openapi.sci.SciNetAttributeSection.getTargetSpecifier()
    {
      return AsSciAttributeSection().TargetSpecifier;
    }

    bool com.tormera.openapi.sci.SciNetAttributeSection.canSetTargetSpecifier(string specifier)
    {
      return AsSciAttributeSection().CanSetTargetSpecifier(specifier);
    }

    void com.tormera.openapi.sci.SciNetAttributeSection.setTargetSpecifier(string specifier)
    {
      AsSciAttributeSection().TargetSpecifier = specifier;
    }

    com.tormera.openapi.sci.@enum.SciNetAttributeEnumeration com.tormera.openapi.sci.SciNetAttributeSection.attributes()
    {
        // The IEnumerable of SourceAttribute objects is wrapped in an adapter rather than cast,
        // because a plain enumerable is not the enumeration type this interface returns.
        return new SciNetAttributeEnumerationAdapter(AsSciAttributeSection().Attributes);
    }

    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciNetAttributeSection.getOwner()
    {
      // A non-null owner that does not also implement the getter-style SciObject makes this cast
      // throw InvalidCastException; a null owner casts to null.
      return (com.tormera.openapi.sci.SciObject)AsSciAttributeSection().Owner;
    }

    #endregion

  #region SciContainer Members

    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciContainer.paste(com.tormera.openapi.sci.SciObject obj, com.tormera.openapi.sci.SciObject anchor, bool before)
    {
      // Arguments are cast to the other SciObject interface before forwarding; the target's
      // CanPaste returns false, so the result is null.
      return (com.tormera.openapi.sci.SciObject)AsSciContainer().Paste((SciObject)obj, (SciObject)anchor, before);
    }

    bool com.tormera.openapi.sci.SciContainer.canPaste(com.tormera.openapi.sci.SciObject obj, com.tormera.openapi.sci.SciObject anchor, bool before)
    {
      return AsSciContainer().CanPaste((SciObject)obj, (SciObject)anchor, before);
    }

    com.tormera.openapi.sci.@enum.SciObjectEnumeration com.tormera.openapi.sci.SciContainer.objects()
    {
      return new SciObjectEnumerationAdapter(AsSciContainer().Objects);
    }

    #endregion

    #region SciObject Members

    bool com.tormera.openapi.sci.SciObject.isReadOnly()
    {
      return AsSciObject.ReadOnly;
    }

    com.tormera.openapi.sci.SciProject com.tormera.openapi.sci.SciObject.getProject()
    {
      return (com.tormera.openapi.sci.SciProject)AsSciObject.Project;
    }

    com.tormera.openapi.sci.SciFile com.tormera.openapi.sci.SciObject.getContainingFile()
    {
      return (com.tormera.openapi.sci.SciFile)AsSciObject.ContainingFile;
    }

    object com.tormera.openapi.sci.SciObject.getUserProperty(object key)
    {
      // Reading UserData creates the ClsUserData on first use, so even a lookup allocates the
      // store.
      return AsSciObject.UserData[key];
    }

    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.replace(com.tormera.openapi.sci.SciObject newObject)
    {
      return (com.tormera.openapi.sci.SciObject)AsSciObject.Replace((SciObject)newObject);
    }

    com.tormera.openapi.sci.SciScope com.tormera.openapi.sci.SciObject.getContainingScope()
    {
      return (com.tormera.openapi.sci.SciScope)AsSciObject.ContainingScope;
    }

    bool com.tormera.openapi.sci.SciObject.canDelete()
    {
      return AsSciObject.CanDelete();
    }

    void com.tormera.openapi.sci.SciObject.delete()
    {
      AsSciObject.Delete();
    }

    void com.tormera.openapi.sci.SciObject.setUserProperty(object key, object value)
    {
      AsSciObject.UserData[key] = value;
    }

    bool com.tormera.openapi.sci.SciObject.canReplace(com.tormera.openapi.sci.SciObject newObject)
    {
      return AsSciObject.CanReplace((SciObject)newObject);
    }

    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.copy()
    {
      return (com.tormera.openapi.sci.SciObject)AsSciObject.Copy();
    }

    bool com.tormera.openapi.sci.SciObject.canCut()
    {
      return AsSciObject.CanCut();
    }

    com.tormera.openapi.sci.SciTextPositions com.tormera.openapi.sci.SciObject.getPositions()
    {
      // SciTextPositions is a struct holding StartOffset and EndOffset, and its values are copied
      // into a JTextPositions; for a section without a node both offsets are -1.
      return new JTextPositions(AsSciObject.Positions);
    }

    com.tormera.openapi.sci.SciObject com.tormera.openapi.sci.SciObject.cut()
    {
      return (com.tormera.openapi.sci.SciObject)AsSciObject.Cut();
    }

    string com.tormera.openapi.sci.SciObject.getText()
    {
      return (AsSciObject.GetText());
    }

    string com.tormera.openapi.sci.SciObject.getLanguage()
    {
      return (AsSciObject.Language);
    }

    #endregion


	}
}
