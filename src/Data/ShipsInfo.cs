/*
 * Holds the bought flag of each ship; GetShipItemInfo returns the first entry of a type, or null
 * when there is none.
 */
using System;
using System.Collections.Generic;

namespace Data
{
    [Serializable]
    public class ShipsInfo
    {
        public List<ShipItemInfo> shipItemInfoList = new List<ShipItemInfo>();

        public ShipItemInfo GetShipItemInfo(ShipEnum type)
        {
            return shipItemInfoList.Find(x => x.type == type);
        }
    }
}
