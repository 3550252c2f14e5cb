/// <summary>
/// An interface for store connections.
/// </summary>
public interface IStoresMethod {
	/// <summary>
	/// Reports whether ConnectToStore has linked to the underlying store.
	/// </summary>
	bool p_IsConnected{get;}

	/// <summary>
	/// Restores previous purchases.
	/// </summary>
	void RestorePurchases();

	/// <summary> Connect to anything needed for the current underlying store. </summary>
	void ConnectToStore();
}
