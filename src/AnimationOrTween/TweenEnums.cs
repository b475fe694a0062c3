namespace AnimationOrTween
{
/// <summary>
/// What happens to the tween when you press the play button?
/// </summary>

public enum Trigger
{
	OnClick,
	OnHover,
	OnPress,
	/// <summary>
	/// The True and False variants react to only one state of the event. The plain one reacts to
	/// both.
	/// </summary>
	OnHoverTrue,
	OnHoverFalse,
	OnPressTrue,
	OnPressFalse,
	OnActivate,
	OnActivateTrue,
	OnActivateFalse,
	OnDoubleClick,
	OnSelect,
	OnSelectTrue,
	OnSelectFalse
}

/// <summary>
/// Direction to animate the tweens in. Used for AnimationOrTween.
/// </summary>

public enum Direction
{
	/// <summary>
	/// Forward and Reverse are the signs 1 and -1. Toggle (0) flips the current direction.
	/// </summary>
	Reverse = -1,
	Toggle = 0,
	Forward = 1,
}

/// <summary>
/// What to do if the tweens are disabled when OnClick() event gets processed?
/// </summary>

public enum EnableCondition
{
	/// <summary>
	/// Do not do anything. Requires the tweens to be active.
	/// </summary>

	DoNothing = 0,

	/// <summary>
	/// Enable objects, then play their animations.
	/// </summary>

	EnableThenPlay = 1,

	/// <summary>
	/// Play the animation regardless of whether or it's active.
	/// </summary>

	IgnoreDisabledState = 2,
}

/// <summary>
/// When should the disable condition be executed?
/// </summary>

public enum DisableCondition
{
	/// <summary>
	/// Do not disable the objects.
	/// </summary>

	DoNotDisable = 0,

	/// <summary>
	/// Disable objects once the tween is done playing in the forward direction.
	/// </summary>

	DisableAfterForward = 1,

	/// <summary>
	/// Disable the objects after the tween is done playing in reverse.
	/// </summary>

	DisableAfterReverse = -1,
}

} // namespace AnimationOrTween
