/*
 * Exposes a package's Eco.RegionDefinitions tagged value. The raw comma-separated string is hidden
 * from the grid, while RegionDefinitionsCollection appears under Tagged Values as a list of bodies
 * edited one by one.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace  Elrevia.Studio.Together
{
  public class EcoPackageTaggedValues : EcoTaggedValues
  {
    /// <summary>
    /// Starts empty and is not filled from RegionDefinitions within this class; UnderlyingProperty
    /// names the string property it pairs with.
    /// </summary>
    private BodyCollection fRegionDefinitions = new BodyCollection();
    
    public EcoPackageTaggedValues(Element element)
      : base(element)
    {
    }
    
    [Browsable(false)]
    public string RegionDefinitions
    {
      get
      {
        return GetStringValue("[TV]Eco.RegionDefinitions");
      }
      set
      {
        SetStringValue("[TV]Eco.RegionDefinitions", value);
      }
    }

    [Editor(typeof(EcoCollectionEditor), typeof(UITypeEditor))]
    [LocalizableDescription("sRegionDefinitions")]
    [Category("Tagged Values")]
    [DisplayName("Region Definitions")]
    [UnderlyingProperty("RegionDefinitions")]
    public BodyCollection RegionDefinitionsCollection
    {
      get
      {
        return fRegionDefinitions;
      }
      set
      {
        fRegionDefinitions = value;
      }
    }
    
  }
}
