using System;

/// <summary>
/// One ship of the store.
/// </summary>
[Serializable]
public class ShipDefinition
{
    public ShipEnum ShipEnum;
    public string ShipName;
}
