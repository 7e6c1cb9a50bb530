using System;

namespace com.tormera.modules.impl.nlayout.alg.orthogonal
{
public partial class OrthogonalAlgorithm
{
   /// <summary>
   /// Reads the orthogonal options (see Keys): the node positioning strategy, in the order
   /// Smart, Tree, Balanced of the FLD_ constants, and the lattice spacing, never below its
   /// minimum. A missing manager or option gives the default.
   /// </summary>
   private void initConstants(com.tormera.modules.nlayout.adjustment.PropertyManager propertyManager)
   {
      string strategy = propertyManager == null ? Keys.SMART : propertyManager.getValue(Keys.MAIN_STRATEGY_ON, Keys.SMART);
      exteriorModel = Keys.TREE.Equals(strategy) ? FLD_TREE : (Keys.BALANCED.Equals(strategy) ? FLD_BALANCED : FLD_DUMMY);
      int distance = Keys.DISTANCE_BETWEEN_ELEMENTS_DF;
      if (propertyManager != null)
      {
         try
         {
            distance = java.lang.Integer.parseInt(propertyManager.getValue(Keys.DISTANCE_BETWEEN_ELEMENTS_ON, "" + Keys.DISTANCE_BETWEEN_ELEMENTS_DF));
         }
         catch (java.lang.NumberFormatException)
         {
         }
      }
      Lattice.DISTANCE_BETWEEN_ELEMENTS = System.Math.Max(distance, Keys.DISTANCE_BETWEEN_ELEMENTS_MIN);
   }
}
}
