// Stand-in for the XPTable control library: columns, rows, cells and the models holding them.
using System.Collections.Generic;
using System.Windows.Forms;

namespace XPTable.Models
{
	public enum ColumnAlignment
	{
		Left,
		Center
	}

	/// <summary>
	/// One column: its header text and width, and whether it is shown.
	/// </summary>
	public abstract class Column
	{
		public string Text { get; set; }
		public string ToolTipText { get; set; }
		public int Width { get; set; } = 75;
		public bool Visible { get; set; } = true;
		public bool Editable { get; set; } = true;
		public ColumnAlignment Alignment { get; set; }
	}

	/// <summary>Shows each cell's Text.</summary>
	public class TextColumn : Column
	{
	}

	/// <summary>Shows each cell's Data.</summary>
	public class NumberColumn : Column
	{
	}

	/// <summary>Shows each cell's CheckState as a check box that a click toggles.</summary>
	public class CheckBoxColumn : Column
	{
		/// <summary>Whether the cell's Text is drawn beside the box.</summary>
		public bool DrawText { get; set; } = true;
	}

	public class ComboBoxColumn : Column
	{
	}

	public class DateTimeColumn : Column
	{
	}

	public class DropDownColumn : Column
	{
	}

	/// <summary>
	/// The table's columns, in cell order; hidden columns keep their place.
	/// </summary>
	public class ColumnModel
	{
		public ColumnModel()
		{
		}

		public ColumnModel(Column[] columns)
		{
			Columns.AddRange(columns);
		}

		public List<Column> Columns { get; } = new List<Column>();
	}

	/// <summary>
	/// A cell position; Row or Column is -1 where there is none.
	/// </summary>
	public struct CellPos
	{
		public CellPos(int row, int column)
		{
			Row = row;
			Column = column;
		}

		public int Row { get; set; }
		public int Column { get; set; }
	}

	/// <summary>
	/// One cell. Changing its Text or CheckState repaints the table and raises its
	/// CellPropertyChanged.
	/// </summary>
	public class Cell
	{
		private string text;
		private object data;
		private CheckState check;

		public Cell(string text)
		{
			this.text = text;
		}

		/// <summary>Sets Data; a bool also gives the check state.</summary>
		public Cell(object data)
		{
			this.data = data;
			if (data is bool && (bool)data)
			{
				check = CheckState.Checked;
			}
		}

		public Row Row { get; internal set; }

		public string Text
		{
			get { return text; }
			set
			{
				if (text != value)
				{
					text = value;
					Changed(true);
				}
			}
		}

		public object Data
		{
			get { return data; }
			set
			{
				data = value;
				Changed(false);
			}
		}

		/// <summary>A bool Data follows the check state.</summary>
		public CheckState CheckState
		{
			get { return check; }
			set
			{
				if (check != value)
				{
					check = value;
					if (data is bool)
					{
						data = value == CheckState.Checked;
					}
					Changed(true);
				}
			}
		}

		private void Changed(bool raise)
		{
			Table t = Row == null || Row.Model == null ? null : Row.Model.Table;
			if (t != null)
			{
				t.CellChanged(this, raise);
			}
		}
	}

	/// <summary>
	/// One line of cells.
	/// </summary>
	public class Row
	{
		internal Cell[] Cells;

		public Row(Cell[] cells)
		{
			Cells = cells;
			foreach (Cell c in cells)
			{
				c.Row = this;
			}
		}

		internal TableModel Model;

		/// <summary>The row's current position in its table model, or -1.</summary>
		public int Index
		{
			get { return Model == null ? -1 : Model.Rows.List.IndexOf(this); }
		}
	}

	public class RowCollection
	{
		private readonly TableModel model;
		internal readonly List<Row> List = new List<Row>();

		internal RowCollection(TableModel model)
		{
			this.model = model;
		}

		public int Count
		{
			get { return List.Count; }
		}

		public void Add(Row row)
		{
			Insert(List.Count, row);
		}

		public void Insert(int index, Row row)
		{
			List.Insert(index, row);
			row.Model = model;
			model.RowsChanged();
		}

		public void Remove(Row row)
		{
			if (List.Remove(row))
			{
				row.Model = null;
				if (model.Selections.Row == row)
				{
					model.Selections.Row = null;
				}
				model.RowsChanged();
			}
		}
	}

	/// <summary>
	/// The selected row; the selection follows the row object as rows move.
	/// </summary>
	public class Selection
	{
		internal Row Row;

		/// <summary>The selected rows; empty when none is selected.</summary>
		public Row[] SelectedItems
		{
			get { return Row == null ? new Row[0] : new Row[] { Row }; }
		}
	}

	/// <summary>
	/// The rows a table shows, their height and the selection.
	/// </summary>
	public class TableModel
	{
		private int rowHeight = 15;

		public TableModel()
		{
			Rows = new RowCollection(this);
		}

		internal Table Table;

		public RowCollection Rows { get; private set; }
		public Selection Selections { get; } = new Selection();

		public int RowHeight
		{
			get { return rowHeight; }
			set
			{
				rowHeight = value < 1 ? 1 : value;
				RowsChanged();
			}
		}

		public Cell this[int row, int column]
		{
			get { return Rows.List[row].Cells[column]; }
		}

		public Cell this[CellPos pos]
		{
			get { return this[pos.Row, pos.Column]; }
		}

		internal void RowsChanged()
		{
			if (Table != null)
			{
				Table.ModelChanged();
			}
		}
	}
}
