/*
 * Declares what a tree node needs from a bound object: an ID, a path, and fore and back colours.
 * IDocument extends it.
 */
using System.Drawing;

namespace Platform.Core.Objects
{
    public interface IBindableTreeObject
    {
        int ID { get; }
        string BindableTreePath { get; }
        Color NodeForeColor { get; }
        Color NodeBackColor { get; }
    }
}
