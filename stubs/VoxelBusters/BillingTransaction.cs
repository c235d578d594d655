// Stand-in for the native plugin's purchase transaction: which product, and the store's transaction id.
namespace VoxelBusters.NativePlugins
{
	public class BillingTransaction
	{
		public string ProductIdentifier { get; private set; }
		public string TransactionIdentifier { get; private set; }

		public BillingTransaction(string productIdentifier, string transactionIdentifier)
		{
			ProductIdentifier = productIdentifier;
			TransactionIdentifier = transactionIdentifier;
		}
	}
}
