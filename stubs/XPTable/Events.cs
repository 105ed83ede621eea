// Stand-in for the XPTable control library: the table's event arguments and handlers.
using System;
using XPTable.Models;

namespace XPTable.Events
{
	public delegate void CellEventHandler(object sender, CellEventArgs e);
	public delegate void CellMouseEventHandler(object sender, CellMouseEventArgs e);
	public delegate void SelectionEventHandler(object sender, SelectionEventArgs e);

	/// <summary>
	/// A cell and its row and column index in the table.
	/// </summary>
	public class CellEventArgs : EventArgs
	{
		public CellEventArgs(Cell cell, int row, int column)
		{
			Cell = cell;
			Row = row;
			Column = column;
		}

		public Cell Cell { get; private set; }
		public int Row { get; private set; }
		public int Column { get; private set; }
	}

	/// <summary>
	/// A cell the mouse entered or clicked.
	/// </summary>
	public class CellMouseEventArgs : CellEventArgs
	{
		public CellMouseEventArgs(Cell cell, int row, int column) : base(cell, row, column)
		{
		}
	}

	/// <summary>
	/// The selection changed; read the new one from TableModel.Selections.
	/// </summary>
	public class SelectionEventArgs : EventArgs
	{
	}
}
