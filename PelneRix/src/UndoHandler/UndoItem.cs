/*
 * Entry types stored by UndoHandler. The empty base lets both stacks hold every kind; each
 * subclass carries an item reference with data or a count, and UndoItemTrans holds a nested stack.
 * Values are fixed at construction, since every setter is private and unused.
 */
namespace PelneRix.UndoHandler
{
	public class UndoItem
	{
	}

	public class UndoItemDelete(string itemReference, string data) : UndoItem
	{
		public string ItemReference { get; private set; } = itemReference;

		public string Data { get; private set; } = data;
	}

	public class UndoItemInsert(string itemReference) : UndoItem
	{
		public string ItemReference { get; private set; } = itemReference;
	}

	public class UndoItemInsertItems(string itemReference, int itemCount) : UndoItem
	{
		public string ItemReference { get; private set; } = itemReference;

		public int ItemCount { get; private set; } = itemCount;
	}

	/// <summary>
	/// Items is a stack, so a transaction's records pop newest first.
	/// </summary>
	public class UndoItemTrans(string name) : UndoItem
	{
		public string Name { get; private set; } = name;
		public System.Collections.Generic.Stack<UndoItem> Items { get; private set; } = [];
	}

	public class UndoItemUpdate(string itemReference, string data) : UndoItem
	{
		public string ItemReference { get; private set; } = itemReference;

		public string Data { get; private set; } = data;
	}
}
