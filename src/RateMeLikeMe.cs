using UnityEngine;

/// <summary>
/// Asks the player to rate the game on the m_showAfterRuns-th start.
/// </summary>
public class RateMeLikeMe : MonoBehaviour
{
    /// <summary>
    /// Its own key: RUN_START_TIMES would count as an accepted EULA.
    /// </summary>
    const string START_TIMES_KEY = "RATE_ME_START_TIMES";

    public bool m_showAlways;

    [SerializeField] GameObject m_holder;
    [SerializeField] string m_storeLink;
    [SerializeField] int m_showAfterRuns = 3;

    void Start()
    {
        int startTimes = PlayerPrefs.GetInt(START_TIMES_KEY, 0) + 1;
        PlayerPrefs.SetInt(START_TIMES_KEY, startTimes);
        if (m_showAlways || startTimes == m_showAfterRuns)
        {
            m_holder.SetActive(true);
        }
    }

    public void OnRateClicked()
    {
        Application.OpenURL(m_storeLink);
        m_holder.SetActive(false);
    }

    public void OnLaterClicked()
    {
        m_holder.SetActive(false);
    }
}
