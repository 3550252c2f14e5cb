/*
 * Shows a licence panel on the start screen until acceptance is stored in PlayerPrefs. Accepting
 * hides the panel and logs into rankings. An existing RUN_START_TIMES key also counts as
 * acceptance.
 */
using UnityEngine;

public class EULAManager : MonoBehaviour 
{
    /// <summary>
    /// This is static, so it lasts across scene loads in one session. After LoginToRankings has run
    /// once, later Start calls skip the automatic login.
    /// </summary>
    static bool isFirstTimeInStartScreen = true;
    [SerializeField] GameObject holder;
    [SerializeField] string eulaLink;

    private bool WasEulaAccepted
    {
        get
        {
            // PlayerPrefs has no bool, so the flag is stored as an int. A missing key reads as 0,
            // which means not accepted.
            return System.Convert.ToBoolean(PlayerPrefs.GetInt("EULA_ACCEPTATION", 0));
        }
        set
        {
            PlayerPrefs.SetInt("EULA_ACCEPTATION", System.Convert.ToInt32(value));
        }
    }

    private void Start()
    {
        if(PlayerPrefs.HasKey("RUN_START_TIMES"))
        {
            WasEulaAccepted = true;
        }

        if (WasEulaAccepted)
        {
            CloseEULA();
            if (EULAManager.isFirstTimeInStartScreen) 
            {
                LoginToRankings();
            } 
        }
        else
        {
            holder.SetActive(true);
        }
    }

    public void OnAcceptButtonClicked()
    {
        WasEulaAccepted = true;
        CloseEULA();
        LoginToRankings();
    }

    public void OnReadEULAClicked()
    {
        Application.OpenURL(eulaLink);
    }

    void CloseEULA()
    {
        holder.SetActive(false);
    }

    void LoginToRankings()
    {
        isFirstTimeInStartScreen = false;
        Singleton<RankingCloudAdapter>.Instance.p_rankingInstance.Login();
		Debug.Log("LoginToRankings");
    }
}
