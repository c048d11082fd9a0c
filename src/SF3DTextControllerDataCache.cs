// Kerning offsets (x128) between each pair of letters from '!' to '~', indexed [first * 94 + second].
// No generated values are held: every pair reads 0.
public static class SF3DTextControllerDataCache
{
	private const int kCharRangeLength = 126 - 33 + 1;

	public static byte[] nonSpacedKerningByteValues = new byte[kCharRangeLength * kCharRangeLength];
	public static byte[] spacedKerningByteValues = new byte[kCharRangeLength * kCharRangeLength];
}
