using System;
using System.Collections;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;
using Elrevia.Together.OpenAPI3.Model.Utils;

using Elrevia.Together.ModelBasics.BasicPerformers;


using Elrevia.Together.ModelPerformers.Basics;

using Elrevia.SCI;

using Elrevia.Together.InternalAPI.Util;

namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers.Paste
{
    /// <summary>
    /// PrePastePerformer for Delphi language.
    /// 
    /// Removes the members that implement the accessors of copied or moved
    /// properties from the elements to be pasted. Otherwise, is standard behavior.
    /// </summary>
    /// <remarks>
    /// This behavior was added because we don't want the accessor of
    /// properties to be in the clipboard. It doesn't make sense to paste
    /// accessors without a property.
    /// </remarks>
    class PrePastePerformer : BasicPrePastePerformer
    {
        /// <summary>
        /// Creates a new instance of PrePastePerformer
        /// </summary>
        public PrePastePerformer() : base()
        {
        }

        /// <see cref="BasicPrePastePerformer#copy"/>
        protected override void Copy(ref Element[] elements, Entity container,
            IClipboardBuffer buffer, Entity template)
        {
            // Only the element list is filtered; no base copy logic runs here, so copying proceeds
            // with the reduced array.
            elements = IgnoreAccessors(elements);
        }

        /// <see cref="BasicPrePastePerformer#move"/>
        protected override void Move(ref Element[] elements, Entity container,
            Entity template)
        {
            // Same filtering as for copy, so a moved property never carries its accessor members
            // along separately.
            elements = IgnoreAccessors(elements);
        }

        /// <summary>
        /// Returns all passed objects except the members that implement an
        /// accessor of a passed property.
        /// </summary>
        /// <param name="elements">Array of objects to determine which one are not
        /// accessors or their members.</param>
        /// <returns>an array of objects. That array is guaranteed to not have any
        /// member that implements an accessor of one of the passed properties.</returns>
        private Element[] IgnoreAccessors(Element[] elements)
        {
            // note that we need to use a set since we can have the some members
            // appear more then one time
            Elrevia.Together.InternalAPI.Util.Hashset excluded = new Elrevia.Together.InternalAPI.Util.Hashset();
            // First pass collects every accessor member of every property in the selection; a
            // member reached by several properties is stored once in the set.
            foreach (Element child in elements)
            {
                // Only properties whose code element is a compound member and whose project has
                // the Delphi helper add anything to the excluded set.
                Entity entity = ModelSearchHelper.GetEntity(child);

                // verify if it's a property
                if ("rc:Property" == entity.getMetaInfo().TheRegistrationClass)
                {
                    // get it's member
                    SciCompoundMember member = SciUtils.FindCodeElement(entity) as SciCompoundMember;
                    if (member != null)
                    {
                        SciDelphiHelper helper = member.Project.GetLanguageHelper() as SciDelphiHelper;
                        if (helper != null)
                        {
                            // check for all members belonging to accessor
                            foreach (SciAccessor accessor in member.Accessors)
                            {
                                // The member returned here is what the second pass compares
                                // against, so an accessor only drops out when the selection holds
                                // the same member object.
                                SciMember mem = helper.GetAccessorMember(accessor);
                                excluded.Add(mem);
                            }
                        }
                    }
                }
            }

            // Second pass keeps the original order and drops only excluded members; elements with
            // no code member look up null and stay in unless null was added to the set.
            ArrayList resultList = new ArrayList();
            foreach (Element child in elements)
            {
                Entity entity = ModelSearchHelper.GetEntity(child);
                SciMember member = SciUtils.FindCodeElement(entity) as SciMember;
                if (!excluded.Contains(member))
                {
                    resultList.Add(child);
                }
            }

            // An empty input gives an empty array, not null.
            return resultList.ToArray(typeof(Element)) as Element[];
        }
    }
}
