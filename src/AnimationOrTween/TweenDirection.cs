namespace AnimationOrTween
{
	public enum DisableCondition
	{
		/// <summary>
		/// Sign matches Direction: a negative value pairs with Reverse and a positive one with
		/// Forward.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
	}

	/// <summary>
	/// Used to evaluate the necessary direction to play the animation in, given the current state.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Toggle is zero, between the two signed play directions.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
