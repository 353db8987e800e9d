// Stand-in de los controles de DevExpress (no se sirven aquí), hecho sobre Windows Forms:
// sólo los miembros que usa el programa, cada uno con su trabajo real.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.Utils
{
	public enum FormatType { None, DateTime }

	// Formato de una columna: el texto de formato es el de su estilo de celda
	public class FormatInfo
	{
		readonly DataGridViewCellStyle Style;
		public FormatInfo(DataGridViewCellStyle Style) { this.Style = Style; }
		public FormatType FormatType { get; set; }
		public string FormatString { get => Style.Format; set => Style.Format = value; }
	}

	public class ImageCollection
	{
		public readonly ImageList ImageList = new ImageList { ImageSize = new Size(32, 32), ColorDepth = ColorDepth.Depth32Bit };
		public ImageList.ImageCollection Images => ImageList.Images;
		public void AddImage(Image Image) => Images.Add(Image);
	}
}

namespace DevExpress.XtraBars
{
	public enum BarItemVisibility { Always, Never }

	public class ItemClickEventArgs : EventArgs
	{
		public ItemClickEventArgs(ToolStripItem Item) { this.Item = Item; }
		public ToolStripItem Item { get; }
	}

	public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

	public class BarButtonItem : ToolStripButton
	{
		public event ItemClickEventHandler ItemClick;
		public BarButtonItem() { TextImageRelation = TextImageRelation.ImageAboveText; }
		public string Caption { get => Text; set => Text = value; }
		public string Description { get => ToolTipText; set => ToolTipText = value; }
		public int LargeImageIndex { get => ImageIndex; set => ImageIndex = value; }
		public BarItemVisibility Visibility { get => Available ? BarItemVisibility.Always : BarItemVisibility.Never; set => Available = value == BarItemVisibility.Always; }
		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			ItemClick?.Invoke(this, new ItemClickEventArgs(this));
		}
	}

	public class BarEditItem : ToolStripTextBox
	{
		/// <summary>
		/// In this stub EditValue always comes back as a string, since it is the box text, unlike
		/// DevExpress BarEditItem, which keeps the object assigned.
		/// </summary>
		public object EditValue { get => Text; set => Text = Convert.ToString(value); }
	}

	public class BarItemLink
	{
		public ToolStripItem Item { get; set; }
	}

	// Vínculos de una barra: agregar uno muestra su elemento en la barra
	public class BarItemLinkCollection : List<BarItemLink>
	{
		readonly ToolStrip Strip;
		public BarItemLinkCollection(ToolStrip Strip) { this.Strip = Strip; }
		public void Add(ToolStripItem Item)
		{
			Add(new BarItemLink { Item = Item });
			Strip.Items.Add(Item);
		}
	}

	public class Bar : ToolStrip
	{
		public Bar() { ItemLinks = new BarItemLinkCollection(this); }
		public BarItemLinkCollection ItemLinks { get; }
	}
}

namespace DevExpress.XtraBars.Ribbon
{
	public class RibbonControl : FlowLayoutPanel
	{
		public RibbonControl() { Dock = DockStyle.Top; AutoSize = true; }
	}

	public class RibbonPageGroup : Bar { }
}

namespace DevExpress.XtraEditors
{
	public class TextEdit : TextBox
	{
		/// <summary>
		/// Here Properties returns the editor itself, while in DevExpress it is a separate
		/// repository item holding the editor settings.
		/// </summary>
		public TextEdit Properties => this;
	}
}

namespace DevExpress.XtraGrid
{
	public class GridControl : DataGridView
	{
		public GridControl()
		{
			Dock = DockStyle.Fill;
			SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			AllowUserToAddRows = false;
		}
	}
}

namespace DevExpress.XtraGrid.Columns
{
	public class GridColumn
	{
		public GridColumn(DataGridViewColumn Column)
		{
			FieldName = Column.DataPropertyName;
			DisplayFormat = new Utils.FormatInfo(Column.DefaultCellStyle);
		}
		public string FieldName { get; }
		public Utils.FormatInfo DisplayFormat { get; }
	}

	public class GridColumnCollection : IEnumerable<GridColumn>
	{
		readonly DataGridView Grid;
		public GridColumnCollection(DataGridView Grid) { this.Grid = Grid; }
		public GridColumn this[string FieldName] => this.FirstOrDefault(Column => Column.FieldName == FieldName);
		public void Clear() => Grid.Columns.Clear();
		public IEnumerator<GridColumn> GetEnumerator() => Grid.Columns.Cast<DataGridViewColumn>().Select(Column => new GridColumn(Column)).GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public class GridView
	{
		public GridView(GridControl GridControl) { this.GridControl = GridControl; }
		public GridControl GridControl { get; }
		public Columns.GridColumnCollection Columns => new Columns.GridColumnCollection(GridControl);
		public DataRow GetFocusedDataRow() => (GridControl.CurrentRow?.DataBoundItem as DataRowView)?.Row;
		public object GetFocusedRowCellValue(string FieldName) => GetFocusedDataRow()?[FieldName];
		public object GetFocusedRowCellValue(Columns.GridColumn Column) => GetFocusedRowCellValue(Column.FieldName);
		public void BestFitColumns() => GridControl.AutoResizeColumns();
		public object GetRow(int RowHandle) => GridControl.Rows[RowHandle].DataBoundItem;
		public void ClearSelection() => GridControl.ClearSelection();

		// Crea las columnas a partir del origen de datos, si la grilla no las generó al asignarlo
		public void PopulateColumns()
		{
			// This stub keeps existing columns and only rebinds when there are none, whereas
			// DevExpress PopulateColumns recreates the columns from the data source.
			if (GridControl.Columns.Count > 0)
				return;
			var Source = GridControl.DataSource;
			GridControl.DataSource = null;
			GridControl.DataSource = Source;
		}

		public int[] GetSelectedRows() => GridControl.SelectedRows.Cast<DataGridViewRow>().Select(Row => Row.Index).OrderBy(Index => Index).ToArray();
	}
}
