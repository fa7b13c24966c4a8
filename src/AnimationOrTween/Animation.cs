using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Direction that a tween-enabled script is currently playing in.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Reverse is the negation of Forward. Unity saves enum fields as integers, so keep these
		/// values.
		/// </summary>
		Reverse = -1,
			Toggle = 0,
			Forward = 1,
	}

	/// <summary>
	/// Whether the game object should be disabled after the animation finishes playing in reverse.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// These use the same numbers as Direction: DisableAfterReverse and Reverse are both -1.
		/// </summary>
		DisableAfterReverse = -1,
			DoNotDisable = 0,
			DisableAfterForward = 1,
	}

	/// <summary>
	/// Whether the specified game object should be active when the sequence begins playing.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing = 0,
			EnableThenPlay = 1,
			IgnoreDisabledState = 2,
	}

	/// <summary>
	/// Values come from declaration order, so append new members only at the end.
	/// </summary>
	public enum Trigger
	{
		OnClick,  // Should be used with UIButton
			OnHover,  // Should be used with UIButton
			OnPress,  // Should be used with UIButton
			OnHoverTrue,  // Should be used with UIButton
			OnHoverFalse,  // Should be used with UIButton
			OnPressTrue,  // Should be used with UIButton
			OnPressFalse,  // Should be used with UIButton
			OnActivate,  // Should be used with checkboxes
			OnActivateTrue,  // Should be used with checkboxes
			OnActivateFalse,  // Should be used with checkboxes
			OnDoubleClick,  // Should be used with UIButton
			OnSelect,
			OnSelectTrue,
			OnSelectFalse,
	}
}
