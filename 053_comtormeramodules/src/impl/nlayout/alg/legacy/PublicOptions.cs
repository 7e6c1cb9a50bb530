/*
 * Publishes two select-type layout properties, leaf justification and inheritance direction, and
 * turns their stored string values into integer codes. init creates the descriptors lazily through
 * the factory obtained from LayoutAccess and keeps them in static fields shared by every instance.
 * Each public entry point that needs them runs init first if the map is still null. The static
 * getters read a value from the given PropertyManager, falling back to the descriptor's default,
 * and match it case-sensitively to a code, using a fixed fallback for unknown values.
 */
namespace com.tormera.modules.impl.nlayout.alg.legacy
{
   using System;
   using com.tormera.modules.nlayout;
   using com.tormera.modules.nlayout.adjustment;
   
   public class PublicOptions : ModuleProperties
   {
      /// <summary>
      /// Each string is both a value offered by a descriptor and the text compared against. veSMART
      /// is recognised when read but is not among the offered justification values.
      /// </summary>
      private const System.String veTOP = "Top";
      private const System.String veCENTER = "Center";
      private const System.String veBOTTOM = "Bottom";
      private const System.String veSMART = "Smart";
      private const System.String voHORIZONTAL_L = "HorizontalLeft";
      private const System.String voHORIZONTAL_R = "HorizontalRight";
      private const System.String voVERTICAL_DOWN = "VerticalDown";
      private const System.String voVERTICAL_UP = "VerticalUp";
      private const int JUST_LEAFS_TOP = 1, JUST_LEAFS_BOTTOM = 2, JUST_LEAFS_CENTER = 3, JUST_SMART = 4;
      private const int INHERITANCE_DOWN = 1, INHERITANCE_UP = 2, INHERITANCE_RIGHT = 3, INHERITANCE_LEFT = 4;
      
      public virtual java.util.Iterator properties()
      {
         if (nv == null)
            init();
         return nv.values().iterator();
      }
      
      /// <summary>
      /// A null name returns null, and a name not in the map also yields null, as HashMap.get does
      /// for an absent key.
      /// </summary>
      public virtual PropertyDescriptor getPropertyDescriptor(System.String optionName)
      {
         if (optionName == null)
            return null;
         if (nv == null)
            init();
         return (PropertyDescriptor) nv.get(optionName);
      }
      
      public virtual System.String getModuleName()
      {
         return "com.tormera.modules.impl.nlayout.alg.legacy";
      }

      private static java.util.HashMap nv;
      private static SelectPropertyDescriptor oj;
      private static SelectPropertyDescriptor ok;
      
      /// <summary>
      /// A null manager skips init and the lookup and yields JUST_LEAFS_CENTER (3), the same code
      /// an unset value gets through the Center default.
      /// </summary>
      public static int getJustification(PropertyManager propertyManager)
      {
         if (propertyManager == null)
            return getJustification((System.String) null);
         if (nv == null)
            init();
         System.String veJustification = propertyManager.getValue(oj.getName(), oj.getDefaultValue());
         return getJustification(veJustification);
      }
      
      private static int getJustification(System.String veJustification)
      {
         if (veTOP.Equals(veJustification))
            return JUST_LEAFS_TOP;
         if (veBOTTOM.Equals(veJustification))
            return JUST_LEAFS_BOTTOM;
         if (veCENTER.Equals(veJustification))
            return JUST_LEAFS_CENTER;
         if (veSMART.Equals(veJustification))
            return JUST_SMART;
         // Null or unmatched strings, including ones that differ only in letter case, fall back to
         // centre justification.
         return JUST_LEAFS_CENTER;
      }
      
      /// <summary>
      /// Same pattern as getJustification: a null manager gives INHERITANCE_DOWN (1); otherwise the
      /// stored value, or the descriptor default, is mapped.
      /// </summary>
      public static int getInheritanceSate(PropertyManager propertyManager)
      {
         if (propertyManager == null)
            return getInheritanceSate((System.String) null);
         if (nv == null)
            init();
         System.String veInheritance = propertyManager.getValue(ok.getName(), ok.getDefaultValue());
         return getInheritanceSate(veInheritance);
      }
      
      private static int getInheritanceSate(System.String veInheritance)
      {
         if (voHORIZONTAL_L.Equals(veInheritance))
            return INHERITANCE_LEFT;
         if (voHORIZONTAL_R.Equals(veInheritance))
            return INHERITANCE_RIGHT;
         if (voVERTICAL_DOWN.Equals(veInheritance))
            return INHERITANCE_DOWN;
         if (voVERTICAL_UP.Equals(veInheritance))
            return INHERITANCE_UP;
         return INHERITANCE_DOWN;
      }
      
      /// <summary>
      /// Rebuilds the map and both descriptors every time it runs; callers invoke it only while nv
      /// is null.
      /// </summary>
      private static void  init()
      {
         nv = new java.util.HashMap(2);
         com.tormera.modules.nlayout.adjustment.PropertyDescriptorFactory factory = com.tormera.modules.nlayout.LayoutAccess.getLayoutFactoryManager().getPropertyDescriptorFactory();
         oj = factory.createSelectPropertyDescriptor("option.justification.together");
         oj.setDescription("option.justification.together.description");
         oj.setPublicName("option.justification.together.publicname");
         java.util.List ve = new java.util.ArrayList(3);
         ve.add(veTOP);
         ve.add(veCENTER);
         ve.add(veBOTTOM);
         oj.setValues(ve);
         // Index 1 of Top, Center, Bottom makes Center the default.
         oj.setDefaultValueIndex(1);
         nv.put(oj.getName(), oj);
         ok = factory.createSelectPropertyDescriptor("option.inheritance.together");
         ok.setDescription("option.justification.together.description");
         ok.setPublicName("option.inheritance.together.publicname");
         java.util.ArrayList voPublicInh = new java.util.ArrayList(4);
         voPublicInh.add(voHORIZONTAL_L);
         voPublicInh.add(voHORIZONTAL_R);
         voPublicInh.add(voVERTICAL_DOWN);
         voPublicInh.add(voVERTICAL_UP);
         ok.setValues(voPublicInh);
         // Index 2 of the four orientations makes VerticalDown the default, which
         // getInheritanceSate maps to INHERITANCE_DOWN.
         ok.setDefaultValueIndex(2);
         nv.put(ok.getName(), ok);
      }
      public PublicOptions()
      {
      }
   }
}
