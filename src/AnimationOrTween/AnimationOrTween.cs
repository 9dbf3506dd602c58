using UnityEngine;

namespace AnimationOrTween {
	/// <summary>
	/// Trigger condition used by the Play function.
	/// </summary>

	public enum Trigger {
		/// <summary>
		/// Members are numbered from 0 in order, so inserting one shifts every later value.
		/// </summary>
		OnClick,
		OnHover,
		OnPress,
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
		OnSelectFalse,
	}

	/// <summary>
	/// Play condition used by the Play function.
	/// </summary>

	public enum EnableCondition {
		DoNothing,
		EnableThenPlay,
	}

	/// <summary>
	/// Play condition used by the Play function.
	/// </summary>

	public enum DisableCondition {
		/// <summary>
		/// The sign gives the play direction after which the object is disabled, matching
		/// Direction's -1 and 1.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	/// <summary>
	/// Direction to animate the tween in.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Reverse and Forward are -1 and 1, matching the signs in DisableCondition.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
