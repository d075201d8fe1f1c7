// 代替品: SelfDefrost が展開する書庫を作るアーカイバの代わりに置いた小さなスタンドインです。
// Program.DefrostAndSplit と BitStream が読む形式だけを書きます。
// 使い方: dotnet run --project stubs/Pack -- FOLDER OUTFILE
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace SelfDefrost.Pack
{
	static class Pack
	{
		static int entries;

		static void Main(string[] args)
		{
			//エントリ列
			List<byte> body = new List<byte> { 0, 0 };
			AddFolder(args[0], body);
			body[0] = (byte)entries;
			body[1] = (byte)(entries >> 8);
			//各バイト値の出現数からハフマン符号を作る
			long[] counts = new long[256];
			for (int i = 0; i < 256; i++) counts[i] = 1;
			foreach (byte b in body) counts[b]++;
			List<byte>[] codes = Huffman(counts);
			//ヘッダ: 先頭1バイトは読まれない、続く4バイトはデコードされるバイト数
			List<byte> output = new List<byte> { 0 };
			output.AddRange(BitConverter.GetBytes(body.Count));
			BitWriter w = new BitWriter(output);
			for (int i = 0; i < 256; i++)
			{
				w.WriteGamma((byte)codes[i].Count);
				foreach (byte bit in codes[i]) w.Write(bit);
			}
			foreach (byte b in body)
				foreach (byte bit in codes[b]) w.Write(bit);
			w.Flush();
			File.WriteAllBytes(args[1], output.ToArray());
		}

		/// <summary>フォルダの中身をエントリとして書きます。</summary>
		static void AddFolder(string folder, List<byte> body)
		{
			foreach (string path in Directory.GetFileSystemEntries(folder).OrderBy(p => p, StringComparer.Ordinal))
			{
				byte[] name = Encoding.Unicode.GetBytes(Path.GetFileName(path));
				bool isDir = Directory.Exists(path);
				byte[] content = isDir ? new byte[0] : File.ReadAllBytes(path);
				AddEntry(body, 1 + name.Length + content.Length, name);
				body.AddRange(content);
				if (isDir)
				{
					AddFolder(path, body);
					//親へ戻る
					AddEntry(body, 1, new byte[0]);
				}
			}
		}

		static void AddEntry(List<byte> body, int fLen, byte[] name)
		{
			entries++;
			body.AddRange(BitConverter.GetBytes(fLen));
			body.Add((byte)name.Length);
			body.AddRange(name);
		}

		/// <summary>各値の符号（根からのビット列）を返します。</summary>
		static List<byte>[] Huffman(long[] counts)
		{
			PriorityQueue<int[], long> queue = new PriorityQueue<int[], long>();
			for (int i = 0; i < 256; i++) queue.Enqueue(new[] { i }, counts[i]);
			List<byte>[] codes = new List<byte>[256];
			for (int i = 0; i < 256; i++) codes[i] = new List<byte>();
			while (queue.Count > 1)
			{
				queue.TryDequeue(out int[] zero, out long c0);
				queue.TryDequeue(out int[] one, out long c1);
				//併合した部分木の全ての値の符号の先頭にビットを加える
				foreach (int v in zero) codes[v].Insert(0, 0);
				foreach (int v in one) codes[v].Insert(0, 1);
				queue.Enqueue(zero.Concat(one).ToArray(), c0 + c1);
			}
			return codes;
		}
	}

	/// <summary>最下位ビットから詰めてバイトにします。</summary>
	class BitWriter
	{
		List<byte> _output;
		byte _v;
		byte _vPos;

		internal BitWriter(List<byte> output) { _output = output; }

		internal void Write(byte bit)
		{
			_v |= (byte)(bit << _vPos);
			if (++_vPos == 8) Flush();
		}

		/// <summary>有効ビット数 b を b 個の 0 と 1 で表し、残りの b-1 ビットを上位から書きます。</summary>
		internal void WriteGamma(byte value)
		{
			byte b = 0;
			for (int v = value; v > 0; v >>= 1) b++;
			for (int i = 0; i < b; i++) Write(0);
			Write(1);
			for (int i = b - 2; i >= 0; i--) Write((byte)((value >> i) & 1));
		}

		internal void Flush()
		{
			if (_vPos == 0) return;
			_output.Add(_v);
			_v = 0;
			_vPos = 0;
		}
	}
}
