/*
 * Models the binary decoding tree. A NodeFlag bit set records whether a node has a parent and
 * children, and the root, twig and leaf subclasses fix that flag in their constructors.
 * BitStream.ReadByte walks Child[0] and Child[1] from a Root_Read until it meets a node whose flag
 * equals Leaf, then returns that node's Value. Twigs and the root report null as their value.
 */
using System;

namespace SelfDefrost
{
	#region NodeFlag
	[Flags()]
	enum NodeFlag : byte
	{
		/// <summary>ノードが空状態（親も子も持っていない）</summary>
		None = 0x00,
		/// <summary>親を持っている</summary>
		HaveParent = 0x01,
		/// <summary>値0のノードへの分枝</summary>
		HaveChild0 = 0x02,
		/// <summary>値1のノードへの分枝</summary>
		HaveChild1 = 0x04,

		/// <summary>分枝を持たないノード</summary>
		Leaf = HaveParent,
		/// <summary>幹ノード</summary>
		Twig = HaveParent | HaveChild0 | HaveChild1,
		/// <summary>根にあたるノード</summary>
		Root = HaveChild0 | HaveChild1,
	}
	#endregion

	#region Node
	abstract class Node
	{
		#region field
		protected Node _parent;
		protected Node[] _child;
		protected NodeFlag _flag;
		/// <summary>
		/// In DefrostAndSplit, leaves get their byte value here, twigs get 256 and the root gets 0.
		/// </summary>
		protected int _index;
		#endregion

		#region プロパティ
		/// <summary>親ノードを取得・設定します。</summary>
		internal virtual Node Parent
		{
			get { return _parent; }
			set
			{
				// A null parent leaves HaveParent as it was; only a non-null parent adds the bit.
				_parent = value;
				//親を持っている状況です
				if (value != null)
					_flag |= NodeFlag.HaveParent;
			}
		}
		
		/// <summary>子ノードを取得・設定します。</summary>
		internal virtual Node[] Child
		{
			get { return _child; }
			set
			{
				// Only HaveChild0 is added, whatever the array holds; subclasses that need Twig or
				// Leaf overwrite _flag themselves afterwards.
				_child = value;
				//子を持っている状況です
				if (value != null)
					_flag |= NodeFlag.HaveChild0;
			}
		}

		/// <summary>ノードの状態を取得・設定します。</summary>
		internal NodeFlag Flag
		{
			get { return _flag; }
			set { _flag = value; }
		}

		/// <summary>重み付け値を取得・設定します。</summary>
		internal int Index
		{
			get { return _index; }
			set { _index = value; }
		}

		/// <summary>値を取得します。</summary>
		internal abstract byte? Value { get; }
		#endregion
	}
	#endregion

	#region Leaf_Read
	class Leaf_Read : Node
	{
		byte _value;

		/// <summary>葉ノードを生成します。</summary>
		/// <param name="Value">葉ノードに含む値</param>
		/// <param name="Parent">親となる分枝ノード</param>
		internal Leaf_Read(byte Value, Node Parent, int Index)
		{
			_value = Value;
			// base.Child runs the Node setter, which adds HaveChild0; _flag must be overwritten
			// with Leaf afterwards, or this node would not be recognised as a leaf.
			base.Child = new Node[2];
			_parent = Parent;
			_flag = NodeFlag.Leaf;
			_index = Index;
		}

		#region プロパティ
		internal override byte? Value
		{
			get { return _value; }
		}

		/// <summary>常にnullを返します。</summary>
		internal override Node[] Child
		{
			// Returns null even though _child still holds an array, so a leaf shows no child slots
			// through this property.
			get { return null; }
			set
			{
				throw new Exception("葉ノードに子ノードを生成することはできません。");
			}
		}
		#endregion

	}
	#endregion

	#region Twig_Read
	/// <summary>分枝を持つノードです</summary>
	class Twig_Read : Node
	{
		/// <summary>メンバ変数の初期化を行い、Readモード用のインスタンスを作成します。</summary>
		internal Twig_Read(Node Parent, int Index) { _child = new Node[2]; _parent = Parent; _flag = NodeFlag.Twig; _index = Index; }

		#region プロパティ
		/// <summary>常にnullを返します。</summary>
		internal override byte? Value
		{
			get { return null; }
		}
		#endregion
	}
	#endregion

	#region Root_Read
	/// <summary>全ての枝のつながっている根を表すクラスです。</summary>
	class Root_Read : Twig_Read
	{
		/// <summary>
		/// The Twig_Read constructor sets Twig first; overwriting it with Root drops HaveParent,
		/// because the root has no parent.
		/// </summary>
		internal Root_Read(int Index)
			: base(null, Index) { _flag = NodeFlag.Root; }
	}
	#endregion
}
