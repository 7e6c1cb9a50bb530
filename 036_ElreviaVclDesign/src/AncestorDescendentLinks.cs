/*
 * Builds two parallel lists of update objects, one for the children of a descendent component and
 * one for the children of its ancestor, and exposes them by index and count. The constructor
 * enumerates each component's children through TFilerAccess.GetChildren. For each child it looks
 * up the matching entry with FindChild on the shared TUpdateObject and appends it. Descendent
 * children are enumerated with the update object's FObjectOwner as root and ancestor children with
 * FAncestorOwner. Dispose frees both lists once.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Design {
	internal class AncestorDescendentLinks : IDisposable {
		internal TUpdateObject FUpdateObject;
		internal TList FAncestorList;
		internal TList FDescendentList;
		protected internal bool Disposed_;

		internal TUpdateObject GetAncestor(int Index) {
			return FAncestorList[Index] as TUpdateObject;
		}

		internal int GetAncestorCount() {
			return FAncestorList.Count;
		}

		internal TUpdateObject GetDescendents(int Index) {
			return FDescendentList[Index] as TUpdateObject;
		}

		internal int GetDescendentCount() {
			return FDescendentList.Count;
		}

		/// <summary>
		/// Callback for GetChildren: the FindChild result is appended as returned, so list order
		/// follows the enumeration order of the ancestor's children.
		/// </summary>
		internal void AddToAncestors(Component Component) {
			FAncestorList.Add(FUpdateObject.FindChild(Component));
		}

		internal void AddToDescendents(Component Component) {
			FDescendentList.Add(FUpdateObject.FindChild(Component));
		}

		public AncestorDescendentLinks(TUpdateObject UpdateObject, Component Descendent, Component Ancestor) {
			FUpdateObject = UpdateObject;
			FAncestorList = new TList();
			FDescendentList = new TList();
			new TFilerAccess(Descendent).GetChildren(AddToDescendents, UpdateObject.FObjectOwner);
			new TFilerAccess(Ancestor).GetChildren(AddToAncestors, UpdateObject.FAncestorOwner);
		}

		/// <summary>
		/// Disposed_ makes repeated calls harmless; the shared FUpdateObject is not freed here.
		/// </summary>
		public virtual void Dispose() {
			if (!Disposed_) {
				FAncestorList.Free();
				FDescendentList.Free();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Exposed to other languages under the name Ancestors; reads the ancestor list only.
		/// </summary>
		[IndexerName("Ancestors")]
		[Browsable(false)]
		public TUpdateObject this[int Index] {
			get {
				return GetAncestor(Index);
			}
		}

		[Browsable(false)]
		public int AncestorCount {
			get {
				return GetAncestorCount();
			}
		}

		public TUpdateObject get_Descendents(int Index) {
			return GetDescendents(Index);
		}

		[Browsable(false)]
		public int DescendentCount {
			get {
				return GetDescendentCount();
			}
		}
	}
}
