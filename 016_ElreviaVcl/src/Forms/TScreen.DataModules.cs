using System.Collections.Generic;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Forms
{
    /// <summary>
    /// The data modules that exist, which the Forms unit's global component lookup searches after
    /// the forms; a data module adds and removes itself through the Classes unit's hooks, which the
    /// screen sets.
    /// </summary>
    public partial class TScreen
    {
        internal List<TDataModule> FDataModules = new List<TDataModule>();

        public int DataModuleCount { get { return FDataModules.Count; } }

        public TDataModule get_DataModules(int Index)
        {
            return FDataModules[Index];
        }

        internal void AddDataModule(TDataModule DataModule)
        {
            FDataModules.Add(DataModule);
        }

        internal void RemoveDataModule(TDataModule DataModule)
        {
            FDataModules.Remove(DataModule);
        }
    }
}
