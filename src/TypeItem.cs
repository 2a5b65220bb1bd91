/// <summary>
/// Two values with explicit integers 0 and 1; casting any other integer yields no named member.
/// </summary>
public enum TypeItem
{
	TRAI_NUOC = 0,
	HOP_GIAY = 1
}
