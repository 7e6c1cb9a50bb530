/*
 * Runs the Designer units class's static constructor before TDesigner is first used.
 */
namespace Elrevia.Vcl.Design
{
   partial class TDesigner
   {
      static TDesigner()
      {
         System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.Designer).TypeHandle);
      }
   }
}
