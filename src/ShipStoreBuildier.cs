using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The ships of the store, in store order.
/// </summary>
public class ShipStoreBuildier : MonoBehaviour
{
    public List<ShipDefinition> shipDefinitionList;
}
