/*
 * Checks whether any element of an array or a Java-style enumeration is an instance of a given
 * type, stopping at the first match.
 */
using System;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;
using java.util;

namespace Elrevia.Together.Refactoring.Manager.Sfu
{
  internal class SfuTools
  {
    public static bool isAnyOfType(
      System.Object [] objects,
      System.Type type)
    {
      for (int i = 0; i < objects.Length; i++ )
      {
        // IsInstanceOfType returns false for null entries, so nulls never count as a match; an
        // empty array gives false.
        if (type.IsInstanceOfType(objects[i]))
        {
          return true;
        }
      }

      return false;
    }
    
    public static bool isAnyOfType(
      Enumeration objects,
      System.Type type)
    {
      // Uses up the enumeration as it goes, so the caller cannot iterate it again afterwards.
      while (objects.hasMoreElements())
      {
        if (type.IsInstanceOfType(objects.nextElement()))
        {
          return true;
        }
      }
      return false;
    }
  }
}
