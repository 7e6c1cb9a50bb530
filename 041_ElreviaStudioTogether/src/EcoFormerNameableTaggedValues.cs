/*
 * Exposes an element's Eco.FormerNames tagged value. The raw string property is hidden from the
 * grid. FormerNamesCollection appears under Tagged Values and is edited as a list of name=body
 * pairs.
 */
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Studio.Together
{
  public class EcoFormerNameableTaggedValues : EcoTaggedValues
  {
     /// <summary>
     /// Starts empty and is not filled from FormerNames within this class; UnderlyingProperty names
     /// the string property it pairs with.
     /// </summary>
     private NameBodyCollection fFormerNames = new NameBodyCollection();
    
    public EcoFormerNameableTaggedValues(Element element)
      : base(element)
    {
    }
    
    [Browsable(false)]
    public string FormerNames
    {
      get
      {
        return GetStringValue("[TV]Eco.FormerNames");
      }
      set
      {
        SetStringValue("[TV]Eco.FormerNames", value);
      }
    }

    [Category("Tagged Values")]
    [DisplayName("Former Names")]
    [Editor(typeof(EcoCollectionEditor), typeof(UITypeEditor))]
    [UnderlyingProperty("FormerNames")]
    [LocalizableDescription("sFormerNames")]
    public NameBodyCollection FormerNamesCollection
    {
      get
      {
        return fFormerNames;
      }
      set
      {
        fFormerNames = value;
      }
    }
    
  }
}
