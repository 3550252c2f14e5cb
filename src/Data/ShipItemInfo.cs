using System;

namespace Data
{
    /// <summary>
    /// Whether one ship has been bought.
    /// </summary>
    [Serializable]
    public class ShipItemInfo
    {
        public ShipEnum type;
        public bool isBought;
    }
}
