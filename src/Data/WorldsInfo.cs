/*
 * Holds the bought flag of each world, as GameManager.Awake fills it for IDs 1 to 3.
 */
using System;
using System.Collections.Generic;

namespace Data
{
    [Serializable]
    public class WorldsInfo
    {
        public List<WorldItemInfo> worldItemInfoList = new List<WorldItemInfo>();
    }
}
