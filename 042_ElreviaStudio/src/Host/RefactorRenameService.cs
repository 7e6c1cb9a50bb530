namespace Elrevia.Studio.Host {
	using System.ComponentModel.Design;
	
	internal class RefactorRenameService : IRefactorRenameService {
		private ComponentRenameEventHandler refactorRenameEvent;
		event ComponentRenameEventHandler IRefactorRenameService.RefactorRename {
			add {
				refactorRenameEvent += value;
			}
			remove {
				refactorRenameEvent -= value;
			}
		}


		/// <summary>
		///     Fires the refactor rename event with the given information.
		/// </summary>
		/// <param name="component">The component being renamed</param>
		/// <param name="oldName">the old name of the component</param>
		/// <param name="newName">the new name of the component</param>
		void IRefactorRenameService.FireRefactorRename(object component, string oldName, string newName) {
			// Copied from the field-backed event only when there is a handler; with none, nothing
			// is raised.
			if (this.refactorRenameEvent != null) {
				ComponentRenameEventArgs e = new ComponentRenameEventArgs(component, oldName, newName);
				this.refactorRenameEvent(this, e);
			}
		}
	}
}
