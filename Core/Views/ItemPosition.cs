/*
 * Holds a section and row index pair.
 */
namespace Core.Views
{
	public class ItemPosition
	{
		public int Row { get; set; }
		public int Section {get;set;}
	}
}
