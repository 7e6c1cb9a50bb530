/*
 * Writes diagnostic text lines about injections and icons to a file opened by open. Any
 * IOException drops the stream, after which every output call silently does nothing until open
 * succeeds again.
 */
namespace com.tormera.modules.impl.nlayout.alg.legacy
{
   using System;
   using com.tormera.modules.impl.nlayout.alg.legacy.geometry;
   
   public class Reporter : System.Object
   {
      /// <summary>
      /// Returns whether the file could be opened; on failure os is null, so later output is
      /// skipped.
      /// </summary>
      public virtual bool open(System.String fileName)
      {
         try
         {
            os = new java.io.DataOutputStream(new java.io.BufferedOutputStream(new java.io.FileOutputStream(fileName), 128));
            return true;
         }
         catch (java.io.IOException)
         {
            os = null;
         }
         return false;
      }
      
      /// <summary>
      /// Flushes pending bytes and forgets the stream; os is null afterwards whether or not the
      /// flush failed.
      /// </summary>
      public virtual void  close()
      {
         try
         {
            if (os != null)
               os.flush();
            os = null;
         }
         catch (java.io.IOException)
         {
            os = null;
         }
      }
      
      public virtual void  flush()
      {
         try
         {
            if (os != null)
               os.flush();
         }
         catch (java.io.IOException)
         {
            os = null;
         }
      }
      
      public virtual void  outputInjection(Injection inj)
      {
         outputString(new java.lang.StringBuffer("offset = ").append(inj.offset).ToString());
         outputString(new java.lang.StringBuffer("bary1 = ").append(inj.bary1).append(" bary2 = ").append(inj.bary2).ToString());
         outputString(new java.lang.StringBuffer("bestOffset = ").append(inj.bestOffset).ToString());
         // attractorOffset is printed only when attractorFlag is set; the other fields are always
         // printed.
         if (inj.attractorFlag)
            outputString(new java.lang.StringBuffer("attractorOffset = ").append(inj.attractorOffset).ToString());
         outputString(new java.lang.StringBuffer("minBound = ").append(inj.minBound).append(" maxBound = ").append(inj.maxBound).ToString());
         outputString(new java.lang.StringBuffer("leftIconSpace = ").append(inj.leftIconSpace).append(" rightIconSpace = ").append(inj.rightIconSpace).ToString());
      }
      
      public virtual void  outputIcon(Icon icon)
      {
         outputString(new java.lang.StringBuffer("x = ").append(icon.getX()).append(", y = ").append(icon.getY()).ToString());
         outputString(new java.lang.StringBuffer("w = ").append(icon.getWidth()).append(", h = ").append(icon.getHeight()).ToString());
         if (icon.isDirected())
            outputString("Is directed.");
         outputString(new java.lang.StringBuffer("sin = ").append(icon.getSin()).append(", cos = ").append(icon.getCos()).ToString());
      }
      
      public virtual void  outputString(System.String s)
      {
         if (os == null)
            return ;
         try
         {
            // Each line gets a trailing newline and is flushed at once.
            // DataOutputStream.writeBytes writes only the low eight bits of each character.
            os.writeBytes(new java.lang.StringBuffer().append(s).append("\n").ToString());
            os.flush();
         }
         catch (java.io.IOException)
         {
            os = null;
         }
      }
      
      /// <summary>
      /// Writes without a newline or a flush, so the text may wait in the 128-byte buffer until a
      /// flush, close or later outputString.
      /// </summary>
      public virtual void  outputString_(System.String s)
      {
         if (os == null)
            return ;
         try
         {
            os.writeBytes(s);
         }
         catch (java.io.IOException)
         {
            os = null;
         }
      }
      /// <summary>
      /// Null means output is disabled, either before open or after an I/O failure.
      /// </summary>
      private java.io.DataOutputStream os;
      public Reporter()
      {
         this.os = null;
      }
   }
}
