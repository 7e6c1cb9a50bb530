/*
 * Factory that hands out a new SciDeletePerformer on each createPerformer call, so each request
 * gets its own instance.
 */
using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelObjectFilters;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Utils;
using static Elrevia.Together.OpenAPI3.SCI.SciHelperAccess;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.CCSharp;
using Elrevia.Together.ModelPerformers.Basics;

namespace Elrevia.Together.ModelPerformers
{
	/// <summary>
	/// Summary for SciDeletePerformerFactory.
	/// </summary>
	public class SciDeletePerformerFactory : PerformerFactory
	{
        /// <summary>
        /// The return type is the Performer interface, so callers do not depend on the concrete
        /// delete performer.
        /// </summary>
        public Performer createPerformer()
        {
        	SciDeletePerformer performer = new SciDeletePerformer();
            return performer;
        }
	}
}
