/*
 * Records undo and redo entries on two last-in, first-out stacks. A named transaction can gather a
 * run of entries into one stack entry. Only one transaction can be open at a time across both
 * stacks, since both begin methods check both. While an undo transaction is open, undo records go
 * into it and redo recording throws, and the reverse holds for redo. The handler only stores
 * entries; it never applies them, and recording an undo entry leaves the redo stack unchanged.
 */
namespace PelneRix.UndoHandler
{
	public class UndoHandler
	{
		public bool CanUndo
		{
			get
			{
				return _undoItems.Count > 0;
			}
		}

		public bool CanRedo
		{
			get
			{
				return _redoItems.Count > 0;
			}
		}

		/// <summary>
		/// Removes and returns the newest entry, or null when empty. A transaction comes back as
		/// one UndoItemTrans: after begin "Paste", insert A, insert B and end, one call returns the
		/// transaction, whose Items pop B, then A.
		/// </summary>
		public UndoItem GetUndoItem()
		{
			CheckNotInTrans();

			if (_undoItems.Count == 0)
			{
				return null;
			}

			return _undoItems.Pop();
		}

		public UndoItem GetRedoItem()
		{
			CheckNotInTrans();

			if (_redoItems.Count == 0)
			{
				return null;
			}

			return _redoItems.Pop();
		}

		public bool InUndoTrans
		{
			get
			{
				return _undoItemTrans != null;
			}
		}

		public bool InRedoTrans
		{
			get
			{
				return _redoItemTrans != null;
			}
		}

		/// <summary>
		/// Throws if either transaction is open, so transactions cannot nest. The new transaction
		/// does not count toward CanUndo until UndoEndTrans pushes it.
		/// </summary>
		public void UndoBeginTrans(string name)
		{
			CheckNotInTrans();
			_undoItemTrans = new UndoItemTrans(name);
		}

		/// <summary>
		/// Pushes the transaction even if no records were added to it.
		/// </summary>
		public void UndoEndTrans()
		{
			if (_undoItemTrans == null)
			{
				throw new System.InvalidOperationException("Not in UNDO trans");
			}
			_undoItems.Push(_undoItemTrans);
			_undoItemTrans = null;
		}

		/// <summary>
		/// Without an open undo transaction, the record becomes its own standalone stack entry.
		/// </summary>
		public void UndoInsertItem(string itemReference)
		{
			CheckNotInRedoTrans();

			if (InUndoTrans)
			{
				_undoItemTrans.Items.Push(new UndoItemInsert(itemReference));
			}
			else
			{
				_undoItems.Push(new UndoItemInsert(itemReference));
			}
		}

		public void UndoInsertItems(string itemReference, int itemCount)
		{
			CheckNotInRedoTrans();

			if (InUndoTrans)
			{
				_undoItemTrans.Items.Push(new UndoItemInsertItems(itemReference, itemCount));
			}
			else
			{
				_undoItems.Push(new UndoItemInsertItems(itemReference, itemCount));
			}
		}

		public void UndoUpdateItem(string itemReference, string data)
		{
			CheckNotInRedoTrans();

			if (InUndoTrans)
			{
				_undoItemTrans.Items.Push(new UndoItemUpdate(itemReference, data));
			}
			else
			{
				_undoItems.Push(new UndoItemUpdate(itemReference, data));
			}
		}

		public void UndoDeleteItem(string itemReference, string data)
		{
			CheckNotInRedoTrans();

			if (InUndoTrans)
			{
				_undoItemTrans.Items.Push(new UndoItemDelete(itemReference, data));
			}
			else
			{
				_undoItems.Push(new UndoItemDelete(itemReference, data));
			}
		}

		/// <summary>
		/// Mirrors UndoBeginTrans for the redo stack, with the same single-transaction rule.
		/// </summary>
		public void RedoBeginTrans(string name)
		{
			CheckNotInTrans();
			_redoItemTrans = new UndoItemTrans(name);
		}

		public void RedoEndTrans()
		{
			if (_redoItemTrans == null)
			{
				throw new System.InvalidOperationException("Not in Redo trans");
			}
			_redoItems.Push(_redoItemTrans);
			_redoItemTrans = null;
		}

		public void RedoInsertItem(string itemReference)
		{
			CheckNotInUndoTrans();

			if (InRedoTrans)
			{
				_redoItemTrans.Items.Push(new UndoItemInsert(itemReference));
			}
			else
			{
				_redoItems.Push(new UndoItemInsert(itemReference));
			}
		}

		public void RedoInsertItems(string itemReference, int itemCount)
		{
			CheckNotInUndoTrans();

			if (InRedoTrans)
			{
				_redoItemTrans.Items.Push(new UndoItemInsertItems(itemReference, itemCount));
			}
			else
			{
				_redoItems.Push(new UndoItemInsertItems(itemReference, itemCount));
			}
		}

		public void RedoUpdateItem(string itemReference, string data)
		{
			CheckNotInUndoTrans();

			if (InRedoTrans)
			{
				_redoItemTrans.Items.Push(new UndoItemUpdate(itemReference, data));
			}
			else
			{
				_redoItems.Push(new UndoItemUpdate(itemReference, data));
			}
		}

		public void RedoDeleteItem(string itemReference, string data)
		{
			CheckNotInUndoTrans();

			if (InRedoTrans)
			{
				_redoItemTrans.Items.Push(new UndoItemDelete(itemReference, data));
			}
			else
			{
				_redoItems.Push(new UndoItemDelete(itemReference, data));
			}
		}

		/// <summary>
		/// Guards the begin and pop methods, so entries cannot be taken while any transaction is
		/// half built.
		/// </summary>
		private void CheckNotInTrans()
		{
			if (_undoItemTrans != null || _redoItemTrans != null)
			{
				throw new System.InvalidOperationException("Already in trans");
			}
		}

		private void CheckNotInRedoTrans()
		{
			if (_redoItemTrans != null)
			{
				throw new System.InvalidOperationException("Currently in REDO trans");
			}
		}

		private void CheckNotInUndoTrans()
		{
			if (_undoItemTrans != null)
			{
				throw new System.InvalidOperationException("Currently in UNDO trans");
			}
		}

		private readonly System.Collections.Generic.Stack<UndoItem> _undoItems = [];
		private readonly System.Collections.Generic.Stack<UndoItem> _redoItems = [];

		/// <summary>
		/// Non-null means an undo transaction is open; at most one of the two transaction fields is
		/// non-null.
		/// </summary>
		private UndoItemTrans _undoItemTrans;

		private UndoItemTrans _redoItemTrans;
	}
}
