/*
 * Variant of ClassMemberViewmap2 that keeps the parent's patterns and display formatting but
 * supplies its own property sets and error message. Its GetPropertiesToSet override returns the
 * set that contains Params at level 3 for every language. So getDisplayString, which calls the
 * override, appends a parameter list for C# as well, in square brackets, where the parent's C# set
 * leaves it out.
 */
using System.Text;
using Elrevia.Together.DiagramBasics.Viewmap;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

class IndexerViewmap: ClassMemberViewmap2
	{
		private Hashset _FullVB = new Hashset();
		private Hashset _FullCSharpOrOthers = new Hashset();
		private Hashset _ShortCSharpOrOthers = new Hashset();

		public IndexerViewmap()
		{
			this.ErrorTitle  = ResManager.CallerResourceProvider().GetString("ErrorMessage.Title");
			this.ErrorMessage= ResManager.CallerResourceProvider().GetString("ErrorMessage.Indexer");
	
			_FullVB.Add("Visibility");
			_FullVB.Add("$abstract");
			_FullVB.Add("Static");
			_FullVB.Add("New");
			_FullVB.Add("Extern");
			_FullVB.Add("Virtual");
			_FullVB.Add("Override");
			_FullVB.Add("Sealed");
			_FullVB.Add("$overloads");
			_FullVB.Add("$name");
			_FullVB.Add("TypeName");
			_FullVB.Add("Params");
			_FullCSharpOrOthers.Add("Visibility");
			_FullCSharpOrOthers.Add("$name");
			_FullCSharpOrOthers.Add("TypeName");
			_ShortCSharpOrOthers.Add("$name");
		}
		#region Get properties which to be set
		protected override Hashset GetPropertiesToSet(string language, ClassDgrMemberFormat format, DiagramDetail detail)
		{
			Hashset retVal = null;
			switch(detail)
			{
				case DiagramDetail.VIEWMAP_LEVEL_1:
					retVal = _ShortCSharpOrOthers;
					break;
				case DiagramDetail.VIEWMAP_LEVEL_2:
					retVal = _FullCSharpOrOthers;
					break;
				case DiagramDetail.VIEWMAP_LEVEL_3:
					// One set serves both languages, so parameters appear at level 3 whatever the
					// language; any level not listed gives null.
					retVal = _FullVB;
					break;
			}
			return retVal;
		}
		#endregion
	}
