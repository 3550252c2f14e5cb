using System;

namespace Data
{
    /// <summary>
    /// Whether one world has been bought.
    /// </summary>
    [Serializable]
    public class WorldItemInfo
    {
        public int worldID;
        public bool isBought;
    }
}
