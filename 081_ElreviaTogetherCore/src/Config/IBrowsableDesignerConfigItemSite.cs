/*
 * Declares the callback that receives a browsable config item whose value changed.
 */
using Elrevia.Together.Core;

namespace Elrevia.Together.Core.Config
{
  internal interface IBrowsableDesignerConfigItemSite
	{
		void ItemValueChanged(IBrowsableDesignerConfigItem Item);
	}
}
