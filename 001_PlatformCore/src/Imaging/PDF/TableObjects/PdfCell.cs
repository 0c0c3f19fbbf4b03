/*
 * One cell of a PDF table; neededHeight is the height its content needs.
 */
namespace Platform.Core.Imaging.PDF.TableObjects
{
	public class PdfCell
	{
		internal double neededHeight;
	}
}
