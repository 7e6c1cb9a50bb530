/*
 * Declares action classes for running files and for rich-edit formatting, each giving only a
 * constructor that hands its owner to the base. TFileRun derives from TCustomFileRun, a
 * TCustomAction. The bold, italic, underline, strikeout, bullets and alignment actions all descend
 * from TRichEditAction, itself an edit action.
 */
using System;
using System.ComponentModel;

namespace Elrevia.Vcl
{
    // TCustomFileRun

    public class TCustomFileRun : TCustomAction
    {
        public TCustomFileRun(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }
    }

    // TFileRun

    public class TFileRun : TCustomFileRun
    {
        public TFileRun(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }
    }

    // TRichEditAction

    public class TRichEditAction : TEditAction
    {
        /// <summary>
        /// Common base for the seven formatting actions below, so code can treat any of them as a
        /// TRichEditAction or, through it, as a TEditAction.
        /// </summary>
        public TRichEditAction(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }
    }

    // TStringsListEditor

    internal partial class TStringsListEditor : IDisposable
    {
    }

    // TRichEditBold

    public class TRichEditBold : TRichEditAction
    {
        /// <summary>
        /// Each formatting action adds nothing beyond forwarding AOwner, so any behaviour it has
        /// comes from its base classes.
        /// </summary>
        public TRichEditBold(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }
    }

    // TRichEditItalic

    public class TRichEditItalic : TRichEditAction
    {
        public TRichEditItalic(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }
    }

    // TRichEditUnderline

    public class TRichEditUnderline : TRichEditAction
    {
        public TRichEditUnderline(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }
    }

    // TRichEditStrikeOut

    public class TRichEditStrikeOut : TRichEditAction
    {
        public TRichEditStrikeOut(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }
    }

    // TRichEditBullets

    public class TRichEditBullets : TRichEditAction
    {
        public TRichEditBullets(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }
    }

    // TRichEditAlignLeft

    public class TRichEditAlignLeft : TRichEditAction
    {
        public TRichEditAlignLeft(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }
    }

    // TRichEditAlignRight

    public class TRichEditAlignRight : TRichEditAction
    {
        public TRichEditAlignRight(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }
    }
}
