namespace CodeStage.AdvancedFPSCounter
{
	/// <summary>
	/// Levels of FPS to show on the counter.
	/// </summary>
	public enum FPSLevel : byte
	{
		/// <summary>
		/// Byte-backed; Normal is 0 and so the default value.
		/// </summary>
		Normal,
		Warning,
		Critical
	}
}
