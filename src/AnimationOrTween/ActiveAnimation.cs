/*
 * Declares four enums: a play direction, conditions for enabling and disabling, and the input
 * events that can start an action.
 */
namespace AnimationOrTween
{
    #region Enum: Direction

    /// <summary>
    /// Reverse and Forward are -1 and 1, so a value's sign gives the direction, with Toggle at 0.
    /// </summary>
    public enum Direction
    {
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }

    #endregion
    #region Enum: EnableCondition

    public enum EnableCondition
    {
        DoNothing = 0,
        EnableThenPlay = 1,
        IgnoreDisabledState = 2,
    }

    #endregion

    #region Enum: DisableCondition

    /// <summary>
    /// These values reuse Direction's signs: -1 goes with Reverse and 1 with Forward.
    /// </summary>
    public enum DisableCondition
    {
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }

    #endregion

    #region Enum: Trigger

    public enum Trigger
    {
        OnClick = 0,
        OnHover = 1,
        OnPress = 2,
        OnHoverTrue = 3,
        OnHoverFalse = 4,
        OnPressTrue = 5,
        OnPressFalse = 6,
        OnActivate = 7,
        OnActivateTrue = 8,
        OnActivateFalse = 9,
        OnDoubleClick = 10,
        OnSelect = 11,
        OnSelectTrue = 12,
        OnSelectFalse = 13,
    }

    #endregion
}
