/*
 * After the user confirms, shows the progress form and unpacks the embedded Source resource into
 * the executable's folder. DefrostAndSplit first reads 256 delta-coded bit paths and builds the
 * decoding tree from them. It then decodes a 16-bit entry count and, for each entry, a length, a
 * name length, the name and any data. An entry is a file, a directory to create and enter, or a
 * marker to step back up one directory.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace SelfDefrost
{
	static class Program
	{
		public static Form1 frm;

		/// <summary>
		/// アプリケーションのメインエントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			if (MessageBox.Show("この場所に展開してもいいですか？",
				@"μ""zic.自己解凍プログラム", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
				== DialogResult.No) return;
			frm = new Form1();
			frm.Show();
			Application.DoEvents();
			DefrostAndSplit();
			frm.Close();
			frm.Dispose();
			MessageBox.Show("展開が終了しました。", @"μ""zic.自己解凍プログラム", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private static void DefrostAndSplit()
		{
			//解凍
			BitStream src = new BitStreamByStream(new MemoryStream(Properties.Resources.Source));
			frm.Bar1.Maximum = src.Size;
			byte[][] data = new byte[256][];
			Node Tree = new Root_Read(0);
			for (int i = 0; i < 256; i++)
			{
				data[i] = src.ReadDelta();
				// Every bit of the path except the last walks down, creating twigs where needed;
				// the last bit hangs the leaf for byte i.
				int cnt = data[i].Length - 1;
				Node tmp = Tree;
				for (int i2 = 0; i2 < cnt; i2++)
				{
					if (tmp.Child[data[i][i2]] == null) tmp.Child[data[i][i2]] = new Twig_Read(tmp, 256);
					tmp = tmp.Child[data[i][i2]];
				}
				tmp.Child[data[i][cnt]] = new Leaf_Read((byte)i, tmp, i);
			}
			//分割
			PathData curPath = new PathData(1);
			string[] cPath = Environment.GetCommandLineArgs()[0].Split('\\');
			string sPath = "";
			// Joins every path part except the last, so C:\a\b.exe gives C:\a.
			for (int i = 0; i < cPath.Length - 2; i++)
				sPath += cPath[i] + @"\";
			sPath += cPath[cPath.Length - 2];
			curPath[0] = sPath;
			//ファイル数分
			int fCnt = src.ReadByte(Tree) + (src.ReadByte(Tree) << 8);
			for (int i = 0; i < fCnt; i++)
			{
				//i番目のファイルに取りかかる
				int fLen = src.ReadByte(Tree) + (src.ReadByte(Tree) << 8)
					+ (src.ReadByte(Tree) << 16) + (src.ReadByte(Tree) << 24);
				byte fSlen = src.ReadByte(Tree);
				// fLen counts the name-length byte, the name and the data: fLen 11 with fSlen 4
				// leaves 6 data bytes, and fLen equal to fSlen+1 leaves none.
				int fDataLen = fLen - fSlen - 1;
				if (fDataLen > 0)
				{
					//ファイル名
					string fFile = GetFileName(src.ReadByte(Tree, fSlen), fSlen);
					frm.lbl.Text = fFile;
					Application.DoEvents();
					//ファイル展開
					FileStream fStr = File.Create(curPath.FullPath + '\\' + fFile);
					for (int j = 0; j < fDataLen; j++)
					{
						fStr.WriteByte(src.ReadByte(Tree));
					}
					fStr.Close(); fStr.Dispose();
				}
				else if (fSlen > 0)
				{
					//ディレクトリ
					string fFile = GetFileName(src.ReadByte(Tree, fSlen), fSlen);
					frm.lbl.Text = fFile;
					Application.DoEvents();
					curPath.Add(fFile);
					Directory.CreateDirectory(curPath.FullPath);
				}
				else
				{
					//戻る
					curPath.RemoveLast();
				}
			}
		}

		static String GetFileName(byte[] source, byte Length)
		{
			string ret = "";
			// Each pair of bytes forms one UTF-16 char, low byte first, so 0x41,0x00 gives 'A'.
			for (byte i = 0; i < Length; i += 2)
				ret += (char)(source[i] + (source[i + 1] << 8));
			return ret;
		}
	}
}
