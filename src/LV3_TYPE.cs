/// <summary>
/// Four values with explicit integers 0 to 3, so integer casts map predictably.
/// </summary>
public enum LV3_TYPE
{
	AO = 0,
	VAY = 1,
	GIAY = 2,
	MU = 3
}
