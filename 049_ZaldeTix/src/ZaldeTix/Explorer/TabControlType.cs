/*
 * A COM-visible list of tab kinds with a fixed GUID.
 */
using System.Runtime.InteropServices;

namespace ZaldeTix.Explorer
{
[Guid("3EC95510-73B2-4B65-AFBF-88FFEFEBB9E9")]
[ComVisible(true)]
public enum TabControlType
{
   /// <summary>
   /// Counting from 1 makes DataMigration 4, and no member is 0.
   /// </summary>
   TableData = 1,
   TableDesigner,
   StoredProcedure,
   DataMigration
} // TabControlType

}
