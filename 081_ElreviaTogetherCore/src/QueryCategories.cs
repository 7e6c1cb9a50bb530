/*
 * Defines flag-valued query categories, where zero means undefined, and toolbar query codes
 * numbered one to four.
 */
using System;

[Flags]
public enum QUERY_CATEGORY
{
    QRYCTG_Undefined  = 0,
    QRYCTG_Toolbar    = 1,
};

public enum TOOLBAR_QUERIES
{
    AskState            = 1,
    ResetToPointer      = 2,
    Refersh             = 3,
    /// TEJ291
    ActionCompleted     = 4
};
