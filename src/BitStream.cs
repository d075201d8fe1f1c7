/*
 * Reads a bit stream, least significant bit first, out of a byte Stream, and decodes unary, gamma
 * and delta codes and prefix-coded bytes by walking a Node tree. The base class keeps the bit
 * buffer and the counters. BitStreamByStream supplies the bytes, after reading a 32-bit
 * little-endian size at offset 1. Program reads the code table with ReadDelta, builds the tree,
 * then decodes every later byte with ReadByte.
 */
using System.IO;
using System.Windows.Forms;

namespace SelfDefrost
{
	#region BitStream
	//ビットで読み書きを行うストリームのベースクラスです
	abstract class BitStream
	{
		#region field
		/// <summary>vにテンポラリの値を保持し、vPosにpositionを保持する。</summary>
		protected byte _v;
		/// <summary>Byteのどこまで読み終わったかを保持する</summary>
		protected byte _vPos;
		/// <summary>バイト数</summary>
		protected int _size;
		/// <summary>読み込んだバイト数</summary>
		protected int _now;
		#endregion

		/// <summary>1ビットを読み込みます。</summary>
		internal abstract byte Read();

		internal byte[] Read(byte length)
		{
			byte[] ret = new byte[length];
			for (int i = 0; i < length; ret[i] = Read(), i++) ;
			return ret;
		}

		/// <summary>Alpha符号を読み込みます。</summary>
		internal byte ReadAlpha()
		{
			byte ret = 0;
			while (Read() == 0) ret++;
			return ret;
		}
		/// <summary>Gamma符号を読み込みます。</summary>
		internal byte ReadGamma()
		{
			byte l = ReadAlpha();
			byte ret = 1;
			// The leading 1 is implied and l-1 more bits follow, most significant first: alpha 2
			// followed by bit 1 gives 3, and alpha 0 or 1 returns 1.
			for (byte i = 1; i < l; i++)
			{
				ret <<= 1;
				ret |= Read();
			}
			return ret;
		}
		internal byte[] ReadDelta()
		{
			return Read(ReadGamma());
		}

		internal int Size
		{
			get { return _size; }
		}

		internal byte ReadByte(Node root)
		{
			_now++;
			// Every 10000 decoded bytes the progress bar gets the count and window messages are
			// pumped, so the form keeps repainting.
			if (_now % 10000 == 0)
			{
				Program.frm.Bar1.Value = _now;
				Application.DoEvents();
			}
			//rootから辿る
			Node ret = root;
			// Each bit picks child 0 or 1 until a node whose flag is exactly Leaf is reached.
			for (; ret.Flag != NodeFlag.Leaf; ret = ret.Child[Read()]) ;
			//葉ノードの値を返す
			return (byte)ret.Value;
		}
		internal byte[] ReadByte(Node root, int length)
		{
			byte[] ret = new byte[length];
			for (int i = 0; i < length; ret[i] = ReadByte(root), i++) ;
			return ret;
		}

		internal static byte BitCount(byte _this)
		{
			byte ret = 0;
			while (_this > 0) { _this >>= 1; ret++; }
			return ret;
		}
	}
	#endregion

	#region BitStreamByStream
	//Streamを使って実装します
	class BitStreamByStream : BitStream
	{
		Stream fStr;

		/// <summary>Streamを使用したビットストリームのコンストラクタです。渡すストリームは解凍されている必要があります。</summary>
		internal BitStreamByStream(Stream stream)
		{
			fStr = stream;
			fStr.Seek(1L, SeekOrigin.Begin);
			_size = fStr.ReadByte() + (fStr.ReadByte() << 8) + (fStr.ReadByte() << 16) + (fStr.ReadByte() << 24);
			_v = 0;
			// A _vPos of 7 makes the first Read load a fresh byte.
			_vPos = 7;
		}
		~BitStreamByStream()
		{
			fStr.Close();
		}

		/// <summary>ビットのストリームから1ビットを読み込みます。</summary>
		internal override byte Read()
		{
			// A newly loaded byte is not shifted, so its bit 0 comes out first and later calls
			// shift the next bit down.
			_v >>= 1;
			//全部使ったか？
			if (++_vPos >= 8)
			{
				_v = (byte)fStr.ReadByte();
				_vPos = 0;
			}
			return (byte)(_v & 0x1);
		}
	}
	#endregion
}
