namespace ObteTo.Gdm
{
    /// <summary>The comparison a <see cref="SelectionRule"/> makes (stored as its KindId).</summary>
    public enum SelectionRuleKind
    {
        Like = 0,
        NotLike,
        Between,
        NotBetween,
        EqualTo,
        NotEqualTo,
        GreaterThan,
        LessThan,
        GreaterThanOrEqualTo,
        LessThanOrEqualTo,
        StartsWith,
        EndsWith,
        Contains,
    }

    /// <summary>How a selection rule matches and how <see cref="SelectionRules"/> applies it.</summary>
    [System.Flags]
    public enum SelectionRuleOption
    {
        None = 0,
        MatchCase = 0x1,
        MatchWholeWord = 0x2,
        /// <summary>The rule joins the one before it (both must match).</summary>
        Linked = 0x4,
        /// <summary>No later rule is tried once this one matches.</summary>
        StopIfFound = 0x8,
        /// <summary>Hidden columns are searched as well.</summary>
        IncludeHiddenColumns = 0x10,
        /// <summary>The current selection is cleared before the rules are applied.</summary>
        ResetSelection = 0x20,
        UncheckAllBefore = ResetSelection,
    }
}
