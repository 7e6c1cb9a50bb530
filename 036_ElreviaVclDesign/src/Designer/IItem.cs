/*
 * One element in the design surface tree. It has a parent link, bounds in several forms, and point
 * conversion between local and global coordinates. It also answers containment, selection and
 * deletion checks.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Design.Designer
{
	public interface IItem
	{
		bool Contains([In] IItem Item);
		void Delete();

		TPoint GlobalToLocal([In] TPoint Point);

		TPoint LocalToGlobal([In] TPoint Point);

		/// <summary>
		/// This overloads object.Equals; a call whose argument is typed as IItem binds here rather
		/// than to the object overload.
		/// </summary>
		bool Equals([In] IItem Item);

		[Browsable(false)]
		TRect BoundsRect {
			get;
			[param: In]
			set;
		}

		[Browsable(false)]
		TRect ExtendedRect { get; }

		[Browsable(false)]
		TRect ClientRect { get; }

		[Browsable(false)]
		IItem Parent { get; }

		bool IsContainer();

		bool HasSelectableChildren();

		bool Selectable();

		void ValidateDeletable();

		void Edit();
	}
}
