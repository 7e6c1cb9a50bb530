/*
 * Pairs an array of registry values with a registered item. RegistratorUtil2 keeps RegistryPair
 * instances in its item lists. When pairs rather than items are requested, it returns
 * RegistryPairExt copies that carry the match weight computed for that query.
 */
using System;
using System.Text;

namespace Elrevia.Together.InternalAPI.Registrator
{
  public class RegistryPair
  {
    private Object[] myRegValues;
    private Object myRegItem;

    internal RegistryPair(Object[] regValues, Object regItem)
    {
      myRegValues = regValues;
      myRegItem = regItem;
    }

    public Object[] RegistryValues
    {
      get
      {
        return myRegValues;
      }
    }

    public Object RegistryItem
    {
      get
      {
        return myRegItem;
      }
    }

    /// <summary>
    /// Joins the values with a comma and a space and writes "null" for null entries, so {a, null}
    /// gives "a, null".
    /// </summary>
    public virtual string getValuesAsString()
    {
      StringBuilder sb = new StringBuilder();
      for (int i = 0; i < myRegValues.Length; i++)
      {
        Object val = myRegValues[i];
        sb.Append(val != null ? val.ToString() : "null");
        if (i < myRegValues.Length - 1)
        {
          sb.Append(", ");
        }
      }
      return sb.ToString();
    }

    /// <summary>
    /// A plain pair carries no computed weight.
    /// </summary>
    public virtual double getWeight()
    {
      return 0;
    }
	
  }

  public class RegistryPairExt : RegistryPair
  {
    private double myWeight;
	
    /// <summary>
    /// Reuses the source pair's values array and item references. The weight stays 0 until
    /// setWeight is called.
    /// </summary>
    internal RegistryPairExt(RegistryPair pair)
      : base(pair.RegistryValues, pair.RegistryItem)
    {
    }

    internal void setWeight(double weight)
    {
      this.myWeight = weight;
    }

    public override double getWeight()
    {
      return myWeight;
    }

    public override string getValuesAsString()
    {
      return base.getValuesAsString() + "  w=" + myWeight;
    }

  }

}
