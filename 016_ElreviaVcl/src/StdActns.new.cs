/*
 * Declares cut and copy edit actions plus two internal string-list classes, each with a
 * constructor that only calls its base.
 */
using System;
using System.ComponentModel;

namespace Elrevia.Vcl
{
    public class TEditCut : TEditAction
    {
        public TEditCut(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }
    }

    public class TEditCopy : TEditAction
    {
        public TEditCopy(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }
    }

    internal partial class TStringsList : TStrings
    {
        public TStringsList() : base()
        {
        }
    }

    internal partial class TDisposableStringsList : TStrings, IDisposable
    {
        /// <summary>
        /// Has the same base as TStringsList but also implements IDisposable.
        /// </summary>
        public TDisposableStringsList() : base()
        {
        }
    }
}
