/*
 * Array wrapper that grows and shrinks one slot at a time through Array.Resize, keeping size equal
 * to the number of used items. PathData builds on it as a stack of path parts: the first part is
 * the base folder, and FullPath joins all parts with backslashes. Program pushes a part with Add
 * when it enters a directory and pops one with RemoveLast on a step-back entry.
 */
using System;
using System.Collections.Generic;

namespace SelfDefrost
{
	/// <summary>配列が手に入るから使ってみただけ</summary>
	public class myArray<T>
	{
		public myArray()
		{
			size = 0;
		}
		public myArray(int size)
		{
			this.size = size;
			if (this.size > 0)
				_data = new T[size];
		}

		protected T[] _data;
		protected int size;

		/// <summary>要素の末尾にオブジェクトを追加します。</summary>
		/// <param name="item">リストに追加するオブジェクト。</param>
		public void Add(T item)
		{
			size++;
			if (size == 1)
			{
				_data = new T[1];
				_data[size - 1] = item;
				return;
			}
			else
			{
				Array.Resize<T>(ref _data, size);
				_data[size - 1] = item;
			}
		}

		/// <summary>指定したインデックス位置にある要素を削除します。</summary>
		/// <param name="index">削除する要素の、0 から始まる索引。</param>
		public virtual void Remove(int index)
		{
			// With one element the whole array is dropped, whatever index was given; otherwise
			// later items shift down one place and the array shrinks.
			if (size == 1)
			{
				size = 0;
				_data = null;
				return;
			}
			int i = index + 1;
			for (; i < size; i++)
				_data[i - 1] = _data[i];
			size--;
			Array.Resize<T>(ref _data, size);
		}

		/// <summary>配列のすべての要素を削除します。</summary>
		public void Clear()
		{
			_data = null;
			size = 0;
		}

		#region プロパティ
		/// <summary>指定したインデックスにある要素を取得または設定します。</summary>
		/// <param name="index">設定または取得する要素の、0 から始まる索引。</param>
		/// <returns>指定したインデックスにある要素。</returns>
		public T this[int index]
		{
			get { return _data[index]; }
			set { _data[index] = value; }
		}

		/// <summary>配列の要素の数。</summary>
		public int Length
		{
			get { return size; }
			set
			{
				// Setting Length allocates a fresh array, so existing items are lost.
				size = value;
				if (size != 0)
					_data = new T[size];
				else _data = null;
			}
		}
		#endregion

		#region 列挙子
		public IEnumerator<T> GetEnumerator()
		{
			for (int i = 0; i < this.size; i++)
				yield return this._data[i];
		}
		#endregion

		/// <summary>2点指定の要素を入れ替えます。</summary>
		public virtual void Exchange(int index1, int index2)
		{
			T temp = _data[index1];
			_data[index1] = _data[index2];
			_data[index2] = temp;
		}

		public T[] ArrayData
		{
			get { return _data; }
			set { _data = value; }
		}

		public static explicit operator T[](myArray<T> _this)
		{
			return _this._data;
		}
	}
	
	#region PathData
	public class PathData : myArray<string>
	{
		public PathData(int size)
			: base(size) { }

		public string FullPath
		{
			get
			{
				if (_data.Length > 0)
				{
					string ret = _data[0];
					// Loops up to size and not _data.Length, so only used items are joined: C:\a
					// and x give C:\a\x.
					for (int i = 1; i < size; i++)
						ret += @"\" + _data[i];
					return ret;
				}
				else
					return "";
			}
		}
		/// <summary>要素の末尾の項目を削除します。</summary>
		public void RemoveLast()
		{
			Remove(size - 1);
		}
	}
	#endregion
}
