/*
 * In non-debug builds this object destroys itself in Awake. In debug builds it copies its
 * inspector flags onto the ad and rate-me components so they always show.
 */
using UnityEngine;

public class DebugMode : MonoBehaviour {

    public bool m_alwaysShowFullAds;
    public bool m_alwaysShowRateLike;
    public bool IWantToBeRich;

    public AdAdapter m_adManagerReference;
    public RateMeLikeMe m_rateMeReference;

    void Awake()
    {
        if(!Debug.isDebugBuild)
        {
            Destroy(gameObject);
        }
        else
        {
            m_adManagerReference.m_showAlways = m_alwaysShowFullAds;
            m_rateMeReference.m_showAlways = m_alwaysShowRateLike;
        }

    }
}
