/// <summary>
/// Three named constants with explicit integer values that are neither consecutive nor start at
/// zero.
/// </summary>
public enum CHARACTER {
	SuperTrio = 8,
	Client = 13,
	VideoGame = 20
}
