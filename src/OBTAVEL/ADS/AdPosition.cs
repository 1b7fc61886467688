namespace OBTAVEL.ADS
{
	/// <summary>
	/// Unknown asks to keep the current position.
	/// </summary>
	public enum AdPosition
	{
		Unknown,
		Top,
		Bottom
	}
}
