/*
 * Boolean flag set indexed by SciProperty, with checks for setting, reading and writing each flag.
 */
namespace Elrevia.SCI {
 public interface SciProperties {
   bool          this[SciProperty property] { get;set;}
   bool          CanSet (SciProperty property, bool value);
   bool          Readable (SciProperty property);
   bool          Writable (SciProperty property);
 } 
}
