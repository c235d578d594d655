// Stand-in for the native plugin's store product: the price fields the shop shows and reports.
namespace VoxelBusters.NativePlugins
{
	public class BillingProduct
	{
		public float Price { get; private set; }
		public string CurrencyCode { get; private set; }
		public string LocalizedPrice { get; private set; }

		public BillingProduct(float price, string currencyCode, string localizedPrice)
		{
			Price = price;
			CurrencyCode = currencyCode;
			LocalizedPrice = localizedPrice;
		}
	}
}
