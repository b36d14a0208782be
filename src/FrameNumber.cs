/// <summary>
/// Twenty frame slots with explicit zero-based values, so each is one below its name: Frame1 is 0,
/// Frame20 is 19.
/// </summary>
public enum FrameNumber
{
	Frame1 = 0,
	Frame2 = 1,
	Frame3 = 2,
	Frame4 = 3,
	Frame5 = 4,
	Frame6 = 5,
	Frame7 = 6,
	Frame8 = 7,
	Frame9 = 8,
	Frame10 = 9,
	Frame11 = 10,
	Frame12 = 11,
	Frame13 = 12,
	Frame14 = 13,
	Frame15 = 14,
	Frame16 = 15,
	Frame17 = 16,
	Frame18 = 17,
	Frame19 = 18,
	Frame20 = 19
}
