namespace Elrevia.Studio.Host {
	using System.Diagnostics;
	using System;
	using Elrevia.Studio.ToolsAPI;
	using System.Collections;
	using System.CodeDom;
	using System.CodeDom.Compiler;
	using System.ComponentModel.Design.Serialization;
	using System.ComponentModel.Design;
	using System.Collections.Generic;
	using System.Drawing.Design;
	
	/// <summary>
	/// Exception thrown by the <see cref="VsToolboxItemService"/> when an attempt is made
	/// to create a new IDE toolbox item with invalid data.
	/// </summary>
	internal class ToolboxItemCreateException : System.Exception {
		public ToolboxItemCreateException(string msg) : base(msg) {
			;
		}
	}

	/// <summary>
	/// This class enables storage of toolboxitems in a collection whereby checking for additions
	/// for duplicates is enabled. Normally GetHashCode/Equals uses default object comparison and the
	/// .DotNet inherited this behaviour for the <see cref="System.Drawing.Design.ToolboxItem"/> class.
	/// 
	/// We want our collect to check the hashcode of the <see cref="System.Drawing.Design.ToolboxItem"/>
	/// based on it's contents such that we have a collection containing ToolboxItems which when
	/// supplied through and <see cref="System.Collections.ICollection"/> interface are 
	/// checked and fail if a duplicate is found.
	/// </summary>
	internal class ToolboxHashCodeProvider : IEqualityComparer {

		/// <summary>
		/// Default instance of our comparer
		/// </summary>
		public static IEqualityComparer Default = new ToolboxHashCodeProvider();

		/// <summary>
		/// Hashcode the toolbox item
		/// </summary>
		/// <param name="obj">The toolbox item</param>
		/// <returns>Hashcodevalue</returns>
		int IEqualityComparer.GetHashCode(object obj) {			
			int result;
			Debug.Assert(obj != null);

			// Items with an assembly are hashed by display name, so two separate objects for the same
			// tool hash alike.
			if (obj is ToolboxItem) {
				// for ToolboxItems, we need to distinguish accoss references to the same type

				ToolboxItem tlb = (ToolboxItem)obj;
				if (tlb.AssemblyName != null) {
					string codeBase = tlb.AssemblyName.EscapedCodeBase;
					if (codeBase == null) { 
						codeBase = tlb.AssemblyName.FullName;
					}

					// CurrentCulture is DP-approved since these are local locations
					// Items that compare equal always share a display name, so the hash uses it alone.
					result = tlb.DisplayName.GetHashCode();
				} else {
					result = tlb.TypeName.GetHashCode();
				}
			} else {
				result = obj.GetHashCode();
			}
			return result;
		}

		/// <summary>
		/// Compare two toolbox items and return TRUE if they are equal.
		/// </summary>
		/// <param name="x">Object directly to our right of == symbol</param>
		/// <param name="y">Object directly to our left of == symbol</param>
		/// <returns>True is they are equal</returns>
		bool IEqualityComparer.Equals(object x, object y) {
			ToolboxItem toolboxItem1 = x as ToolboxItem;
			ToolboxItem toolboxItem2 = y as ToolboxItem;

			// Immediate false if either one is not a ToolboxItem.
			if (toolboxItem1 == null || toolboxItem2 == null) {
				return false;
			}
			
			// Items match by display name and code base only when both assemblies have a code
			// base; otherwise ToolboxItem.Equals decides.
			if (toolboxItem1.DisplayName == toolboxItem2.DisplayName && 
				toolboxItem1.AssemblyName != null && 
				toolboxItem2.AssemblyName != null &&
				toolboxItem1.AssemblyName.CodeBase != null &&
				toolboxItem2.AssemblyName.CodeBase != null &&
				toolboxItem1.AssemblyName.CodeBase == toolboxItem2.AssemblyName.CodeBase) { 
				return true;
			} else {

				// fall back to compare.
				return toolboxItem1.Equals(toolboxItem2);
			}	
		}
	}
}
