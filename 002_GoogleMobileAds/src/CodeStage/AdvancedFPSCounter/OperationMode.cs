namespace CodeStage.AdvancedFPSCounter
{
	/// <summary>
	/// Counter working mode.
	/// </summary>
	public enum OperationMode : byte
	{
		/// <summary>
		/// Doesn't do any calculations.
		/// </summary>
		Disabled,
		/// <summary>
		/// Does all calculations, but doesn't show any UI.
		/// </summary>
		Background,
		/// <summary>
		/// Does all calculations and shows the counter on the screen.
		/// </summary>
		Normal
	}
}
