namespace CodeStage.AdvancedFPSCounter.Labels
{
	/// <summary>
	/// Specifies label position.
	/// </summary>
	public enum LabelAnchor : byte
	{
		/// <summary>
		/// Top-left corner.
		/// </summary>
		UpperLeft,
		/// <summary>
		/// Top-right corner.
		/// </summary>
		UpperRight,
		/// <summary>
		/// Bottom-left corner.
		/// </summary>
		LowerLeft,
		/// <summary>
		/// Bottom-right corner.
		/// </summary>
		LowerRight,
		/// <summary>
		/// Top-center.
		/// </summary>
		UpperCenter,
		/// <summary>
		/// Bottom-center.
		/// </summary>
		LowerCenter
	}
}
