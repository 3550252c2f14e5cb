using UnityEngine;

/// <summary> names all the player ships used. </summary>
public enum ShipEnum {
	/// <summary>
	/// Values count from zero in order; append new ships rather than insert.
	/// </summary>
	FirstShip,
	SecondShip,
	ThirdShip,
	FourthShip,
	Ship_05,
	Ship_06,
	Ship_07,
	Ship_08
}
