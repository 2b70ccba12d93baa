/*
 * Read-only pair of a name and an integer price, both set once by the constructor and then exposed
 * through getters.
 */
namespace TelraLio
{
	/// <summary>
	/// Summary description for clsPrintData.
	/// </summary>
	internal class clsPrintData
	{
		private string m_name;
		private int m_price;
		public clsPrintData(string name, int price)
		{
			m_name = name;
			m_price = price;
		}

		public string Name
		{
			get
			{
				return m_name;
			}
		}
		public int Price
		{
			get
			{
				return m_price;
			}
		}
	}
}
