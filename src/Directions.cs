/// <summary>
/// The side an obstacle tips towards.
/// </summary>
public enum Directions
{
    left,
    right,
    forward,
    back
}
