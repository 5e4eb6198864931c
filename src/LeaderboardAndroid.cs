using UnityEngine;
using SA.Common.Pattern;

public class LeaderboardAndroid : MonoBehaviour
{

    public string idLeaderboard;
    void Start()
    {
        Show_LeaderBoard_SignIn(false);
    }
    /// <summary>
    /// Submits "best" only when connected. Otherwise it just starts connecting, so the score
    /// and UI wait for a later call.
    /// </summary>
    public void Show_LeaderBoard_SignIn(bool show)
    {

        if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
        {
            GooglePlayManager.Instance.SubmitScoreById(idLeaderboard, PlayerPrefs.GetInt("best"));
            if (show)
                GooglePlayManager.Instance.ShowLeaderBoardsUI();
        }
        else
        {
            GooglePlayConnection.Instance.Connect();
        }
    }

}
