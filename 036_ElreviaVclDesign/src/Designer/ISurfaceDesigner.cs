/*
 * Settings and actions at designer level: closing, cancelling drags, lock state, grid size and
 * alignment, and snapping points to the grid.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Vcl.Types;

namespace Elrevia.Vcl.Design.Designer
{
	public interface ISurfaceDesigner
	{
		void Close();
		void CancelDragging();

		[Browsable(false)]
		bool Locked { get; }

		[Browsable(false)]
		TPoint GridSize {
			get;
			[param: In]
			set;
		}

		void Lock();
		void Modified();

		/// <summary>
		/// Force has a default of false, recorded through DefaultParameterValue.
		/// </summary>
		TPoint PointToGrid(TPoint Pos, [DefaultParameterValue(false)] bool Force);
		void Unlock();

		[Browsable(false)]
		bool GridAligned { get; set; }
	}
}
