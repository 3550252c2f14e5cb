/*
 * Reports whether Unity currently sees any carrier or local network reachability.
 */
using UnityEngine;

public class NetworkChecker : Singleton<NetworkChecker>
{
    public bool p_isConnectedToInternet
    {
        get { return Application.internetReachability != NetworkReachability.NotReachable; }
    }
}
