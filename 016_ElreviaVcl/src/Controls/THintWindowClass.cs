/*
 * Returns THintWindow.jt as the type this alias stands for.
 */
using System;

using Elrevia.Delphi;



namespace Elrevia.Vcl.Controls 
{
   public class THintWindowClass : TAliasTypeBase
   {
       public Type GetOriginalType()
       {
           return typeof(THintWindow.jt);
       }

   }
}
