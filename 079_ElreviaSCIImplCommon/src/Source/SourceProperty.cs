/*
 * Property member of the source model: its signature is its bare name, and after a paste it
 * renames itself until the name no longer clashes in the target container.
 */
using System;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using Elrevia.SCI.Impl.JSciEnum;
using Elrevia.SCI.Impl;
using Elrevia.SCI.Impl.Common;

namespace Elrevia.SCI.Impl.Common.Source
{
    [Serializable]
    public abstract class SourceProperty : SourceCompoundMember
    {
        public SourceProperty(SourceFile file, SourceObject owner)
            : base(SciElementKind.Property, file, owner)
        {
        }

        public sealed override void AdjustNode(INode n)
        {
            base.AdjustNode(n);
        }

        public override void CloneTo(SourceObject obj)
        {
            SourceProperty prop = (SourceProperty)obj;
            base.CloneTo(obj);
        }

        protected override string GetSignature()
        {
            return GetName();
        }

        public override void resolveColision(SciScope container)
        {
            string name = GuessNameAfterPaste(container);
            SetName(name, false);
        }

        /// <summary>
        /// Returns the current name if it is already safe; otherwise it applies NextAutomaticName
        /// repeatedly until IsSafeName accepts the result under the project's NameComparator.
        /// </summary>
        public override string GuessNameAfterPaste(SciContainer container)
        {
            string proposedName = GetName();
            while (!SourceUtil.IsSafeName(proposedName, container, file.project.NameComparator))
                proposedName = SourceUtil.NextAutomaticName(proposedName);
            return proposedName;
        }
    }
}
