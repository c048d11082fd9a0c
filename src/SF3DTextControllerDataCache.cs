using System.Linq;

// Kerning offsets (x128) between each pair of letters from '!' to '~', indexed [first * 94 + second].
// The font's measured values are not held: every pair advances one unit, and a space half a unit more.
public static class SF3DTextControllerDataCache
{
	private const int kCharRangeLength = 126 - 33 + 1;

	public static byte[] nonSpacedKerningByteValues = Enumerable.Repeat((byte)128, kCharRangeLength * kCharRangeLength).ToArray();
	public static byte[] spacedKerningByteValues = Enumerable.Repeat((byte)192, kCharRangeLength * kCharRangeLength).ToArray();
}
