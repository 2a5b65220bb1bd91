/// <summary>
/// Four values numbered implicitly 0 to 3 in declared order, independent of NGUYEN_LIEU.
/// </summary>
public enum NGUYEN_LIEU1
{
	Banh,
	Ot,
	HanhTay,
	Muc
}
