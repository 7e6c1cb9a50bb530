/*
 * Orders ListView rows by the profiling record stored in each row's Tag, using the key picked
 * through SortBy, which is Name by default. Every key sorts ascending. Rows whose Tag is not a
 * Profile.TgClocking compare as equal to everything.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Elrevia.Together.Core.Diagnostics.UI
{
	internal class ProfileListviewComparer : System.Collections.IComparer
	{
		public enum SortKind
		{
			Name, Calls, Time, PerOneCall
		}

		/// <summary>
		/// Every Compare call reads this value, so changing it between sorts changes the order the
		/// next sort produces.
		/// </summary>
		ProfileListviewComparer.SortKind Kind  = ProfileListviewComparer.SortKind.Name;

		public ProfileListviewComparer.SortKind SortBy
		{
			get { return this.Kind; }
			set { this.Kind = value; }
		}

		/// <summary>
		/// Both arguments must be ListViewItem instances; for anything else itemX or itemY is null
		/// and reading its Tag throws.
		/// </summary>
		public int Compare(Object x, Object y)
		{
			int nResult = 0;
			ListViewItem itemX = x as ListViewItem;
			ListViewItem itemY = y as ListViewItem;
			Profile.TgClocking realX = itemX.Tag as Profile.TgClocking;
			Profile.TgClocking realY = itemY.Tag as Profile.TgClocking;

			if ( realX != null && realY != null )
			{
				switch (Kind)
				{
					case ProfileListviewComparer.SortKind.Name :
					{
						// This is a culture-sensitive comparison, and String.Compare orders a null
						// name before any string.
						nResult = String.Compare(realX.Name, realY.Name);
						break;
					}
					case ProfileListviewComparer.SortKind.Calls :
					{
						if ( realX.Calls < realY.Calls )
						{
							nResult = -1;
						}
						else if ( realX.Calls > realY.Calls )
						{
							nResult = 1;
						}
						else
						{
							nResult = 0;
						}
						break;
					}
					case ProfileListviewComparer.SortKind.Time :
					{
						if ( realX.ExpendedTime < realY.ExpendedTime )
						{
							nResult = -1;
						}
						else if ( realX.ExpendedTime > realY.ExpendedTime )
						{
							nResult = 1;
						}
						else
						{
							nResult = 0;
						}
						break;
					}
					case ProfileListviewComparer.SortKind.PerOneCall :
					{
						if ( realX.TimePerCall < realY.TimePerCall )
						{
							nResult = -1;
						}
						else if ( realX.TimePerCall > realY.TimePerCall )
						{
							nResult = 1;
						}
						else
						{
							nResult = 0;
						}
						break;
					}
				}
			}

			return nResult;
		}
	}
}
