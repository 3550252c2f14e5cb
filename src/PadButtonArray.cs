using UnityEngine;
using System.Xml.Serialization;

/// <summary>
/// Serializable holder for one PadButtonClick array, since Unity cannot serialize nested arrays.
/// </summary>
[System.Serializable]
public class PadButtonArray
{
    public PadButtonClick[] PBArray;
}
