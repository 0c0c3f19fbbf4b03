/*
 * A rectangular block of cells of one PDF table, from startRow/startColumn to endRow/endColumn
 * inclusive. Subclasses such as PdfRow set the bounds; the cells come from the owning table.
 */
using System.Collections.Generic;

namespace Platform.Core.Imaging.PDF.TableObjects
{
	public abstract class PdfCellRange
	{
		internal PdfTable owner;
		internal int startRow;
		internal int endRow;
		internal int startColumn;
		internal int endColumn;

		/// <summary>
		/// The cells of the range, row by row.
		/// </summary>
		public IEnumerable<PdfCell> Cells
		{
			get
			{
				for (int row = startRow; row <= endRow; row++)
					for (int column = startColumn; column <= endColumn; column++)
						yield return owner.Cell(row, column);
			}
		}
	}
}
