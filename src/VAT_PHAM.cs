/// <summary>
/// Ten values with explicit integers 0 to 9, contiguous and without gaps.
/// </summary>
public enum VAT_PHAM
{
	PIZZA = 0,
	CAM = 1,
	BUGER = 2,
	NUOC_CHANH = 3,
	BONG_NGO = 4,
	CAFE = 5,
	SINH_TO_DAU = 6,
	KEM = 7,
	NUOC_CAM = 8,
	TAO = 9
}
