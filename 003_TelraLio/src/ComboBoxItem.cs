/*
 * Pairs a display string with a data string: ToString supplies the text a list control shows,
 * while GetData returns the hidden value.
 */
namespace TelraLio
{
	/// <summary>
	/// Summary description for ComboBoxItem.
	/// </summary>
	public class ComboBoxItem
	{
		private string display;
		private string data;
		public ComboBoxItem(string display, string data)
		{
			this.display = display;
			this.data = data;
		}
		public override string ToString() 
		{
			return display;
		}
		public string GetData() 
		{
			return data;
		}
	}
}
