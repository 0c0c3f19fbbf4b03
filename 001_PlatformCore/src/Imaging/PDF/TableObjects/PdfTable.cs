/*
 * A PDF table: a fixed grid of cells addressed by row and column.
 */
namespace Platform.Core.Imaging.PDF.TableObjects
{
	public class PdfTable
	{
		internal int columns;
		private readonly PdfCell[,] m_arrCells;

		public PdfTable(int rows, int columns)
		{
			this.columns = columns;
			m_arrCells = new PdfCell[rows, columns];
			for (int row = 0; row < rows; row++)
				for (int column = 0; column < columns; column++)
					m_arrCells[row, column] = new PdfCell();
		}

		/// <summary>
		/// The cell at row and column, or null when the table has no such cell.
		/// </summary>
		public PdfCell Cell(int row, int col)
		{
			if (row < 0 || col < 0 || row >= m_arrCells.GetLength(0) || col >= columns)
				return null;
			return m_arrCells[row, col];
		}
	}
}
