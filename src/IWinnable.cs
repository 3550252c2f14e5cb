/// <summary> Defines an object as a prize that can be won.</summary>
public interface IWinnable {
    /// <summary>
    /// Returns a float weight for this prize; the spelling must match in every implementer.
    /// </summary>
    float GetProbablility();
	UnityEngine.Sprite GetIconSprite();
    void ApplyPrize();
    string GetName();
	int GetAmmount();
}
