/*
 * Represents one row of a PDF table as a cell range that spans every column of that row. Cells are
 * looked up through the owning table. Height is the value stored by SetRowHeight, or else the
 * height of the tallest cell, recomputed on every read.
 */
using System;

namespace Platform.Core.Imaging.PDF.TableObjects
{
	public class PdfRow : PdfCellRange
	{
		internal double m_dblHeight = 0;
		internal int m_intIndex;

		internal PdfRow(PdfTable owner, int index)
		{
			this.owner = owner;
			this.m_intIndex = index;
			this.startRow = index;
			this.endRow = index;
			this.startColumn = 0;
			// Columns run from 0 to columns-1, so a three-column table gives endColumn 2.
			this.endColumn = this.owner.columns-1;
		}

		public int Index
		{
			get
			{
				return m_intIndex;
			}
		}

		public PdfCell this[int column]
		{
			get 
			{
				PdfCell cell = this.owner.Cell(this.m_intIndex, column);
				// A null from Cell is turned into an exception that names the column.
				if (cell==null) throw new Exception("Column "+column+" does not exist");
				return cell;
			}
		}

		public double Height
		{
			get
			{
				double height = 0;
				foreach (PdfCell cell in Cells)
				{
					double cellheight = cell.neededHeight;
					if (cellheight>height)
						height = cellheight;
				}
				return m_dblHeight > 0 ? m_dblHeight : height;
			}
		}
		public void SetRowHeight(double RowHeight)
		{
			if (RowHeight <= 0) 
				throw new Exception("RowHeight must be grater than zero.");
			m_dblHeight = RowHeight;
		}
	}
}
