/// <summary>
/// Five values numbered implicitly 0 to 4 by declared order; reordering changes their integers.
/// </summary>
public enum NGUYEN_LIEU
{
	Banh_1,
	XaLach,
	Ca_Chua,
	Nhan,
	Banh_2
}
