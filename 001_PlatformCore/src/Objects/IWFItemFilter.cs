/*
 * Holds the selected group, type and status for filtering workflow items, each as an integer.
 */
namespace Platform.Core.Objects
{
    public interface IWFItemFilter
    {
         int GroupSelected { get; set;}

         int TypeSelected { get; set; }

         int StatusSelected { get; set; }
    }
}
