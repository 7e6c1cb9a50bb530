/*
 * Finds patterns by UPID or as a collection, and runs them against the model to create or apply
 * nodes and links. Each operation comes as a pair: a bool Can... check and a call that returns the
 * resulting Element, both taking the same parameters.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Elrevia.Together.OpenAPI3.DesignPatterns.Templet;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.OpenAPI3.DesignPatterns
{
    public interface IPatternManager
    {
        IPattern GetPattern(String upid);
        ICollection<IPattern> Patterns
        {get;}

        bool CanCreateNodeByPattern(IPattern pattern, Entity container);
        Element CreateNodeByPattern(IPattern pattern, Entity container);
        bool CanCreateLinkByPattern(IPattern pattern, Element source, Element destination);
        Element CreateLinkByPattern(IPattern pattern, Element source, Element destination);
        bool CanApplyPatternToNode(IPattern pattern, Entity container);
        Element ApplyPatternToNode(IPattern pattern, Entity container);
        /// <summary>
        /// Unlike CanCreateLinkByPattern, this apply form takes a container Entity as well as the
        /// two link ends.
        /// </summary>
        bool CanApplyPatternToLink(IPattern pattern, Entity container, Element source, Element destination);
        Element ApplyPatternToLink(IPattern pattern, Entity container, Element source, Element destination);

        IPatternMetaInfo PatternMetaInfo
        {get;}
    }
}
