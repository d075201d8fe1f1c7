/*
 * Checks the decoding rules the extractor relies on: it builds in-memory streams with a five-byte
 * header carrying the size at offset 1, then asserts raw, alpha, gamma and delta reads, a tree
 * walk from bits to leaf values, and how PathData joins and trims folder names.
 */
using System.IO;
using Xunit;

namespace SelfDefrost.Tests
{
	/// <summary>展開が頼る復号の規則です。</summary>
	public class DecodingTests
	{
		/// <summary>サイズ 10000 の後に、'0' と '1' の並びを最下位ビットから詰めたストリームを作ります。</summary>
		static BitStreamByStream Stream(string bits)
		{
			// Allocates 5 header bytes, one byte per 8 bits and one spare; 21 bits give 5 + 2 + 1
			// = 8 bytes.
			byte[] data = new byte[5 + bits.Length / 8 + 1];
			// Bytes 1 and 2 are 0x2710 little-endian, which is 10000; byte 0 stays zero.
			data[1] = 0x10; data[2] = 0x27;
			for (int i = 0; i < bits.Length; i++)
				if (bits[i] == '1') data[5 + i / 8] |= (byte)(1 << (i % 8));
			return new BitStreamByStream(new MemoryStream(data));
		}

		[Fact]
		public void BitStreamReadsSizeBitsAndCodes()
		{
			BitStream src = Stream("011" + "001" + "1" + "01" + "000101" + "0010" + "10");
			Assert.Equal(10000, src.Size);
			Assert.Equal(new byte[] { 0, 1, 1 }, src.Read(3));
			Assert.Equal(2, src.ReadAlpha());
			Assert.Equal(1, src.ReadGamma());
			Assert.Equal(1, src.ReadGamma());
			Assert.Equal(5, src.ReadGamma());
			Assert.Equal(new byte[] { 1, 0 }, src.ReadDelta());
		}

		[Fact]
		public void ReadByteWalksTheTreeToALeaf()
		{
			// A = 0, B = 10, C = 11
			Node root = new Root_Read(0);
			Node twig = new Twig_Read(root, 256);
			root.Child[0] = new Leaf_Read(65, root, 65);
			root.Child[1] = twig;
			twig.Child[0] = new Leaf_Read(66, twig, 66);
			twig.Child[1] = new Leaf_Read(67, twig, 67);
			// Each of the three values restarts at the root: 11 reaches 67, 0 reaches 65, 10
			// reaches 66.
			Assert.Equal(new byte[] { 67, 65, 66 }, Stream("11" + "0" + "10").ReadByte(root, 3));
		}

		[Fact]
		public void PathDataJoinsAndReturnsToTheParent()
		{
			PathData path = new PathData(1);
			path[0] = @"C:\a";
			path.Add("b");
			path.Add("c");
			Assert.Equal(@"C:\a\b\c", path.FullPath);
			path.RemoveLast();
			Assert.Equal(@"C:\a\b", path.FullPath);
		}
	}
}
