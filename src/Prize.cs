/*
 * Base for prizes: holds the inspector-set name, amount, probability, icon and sound, each read
 * through a virtual getter that subclasses may override to work from game state instead.
 * ApplyPrize and Refresh do nothing here, so subclasses supply both.
 */
using UnityEngine;

public abstract class Prize : MonoBehaviour, IWinnable
{
    public enum PrizeTypeEnum
    {
        coin = 0,
        world = 1,
        ship = 2
    }
    
    [SerializeField]
    private string name;

    [SerializeField]
    protected int ammount;

    [SerializeField]
    protected float probablility;

    [SerializeField]
    private Sprite iconSprite;

    [SerializeField]
    private AudioClip audioClip;

    public virtual float GetProbablility()
    {
        return probablility;
    }

    public virtual Sprite GetIconSprite()
    {
        return iconSprite;
    }

    public virtual string GetName()
    {
        return name;
    }

    public virtual int GetAmmount()
    {
        return ammount;
    }

    public virtual AudioClip GetAudioClip()
    {
        return audioClip;
    }

    public virtual string GetAmmountAsString()
    {
        // An amount of 0 or 1 shows as empty text, so a single prize shows no count; 5 shows "5".
        return ammount <= 1 ? string.Empty : ammount.ToString();
    }

    public virtual void ApplyPrize() { }

    public virtual void Refresh() { }

    public virtual PrizeTypeEnum GetPrizeTypeEnum()
    {
        return PrizeTypeEnum.coin;
    }

}
