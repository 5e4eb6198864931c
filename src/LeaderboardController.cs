/*
 * Reports the saved "best" score to a leaderboard: on Android through the Google Play plugin with
 * idLeaderboardADR, elsewhere through Unity's Social API with idLeaderboardIOS. Start submits
 * without showing anything, after a Google Play connection on Android, or on other platforms after
 * a test web request succeeds and the local user is authenticated. ShowLeaderboar submits again
 * and opens the leaderboard UI; other scripts reach it through the static Instance assigned in
 * Awake.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using SA.Common.Pattern;

public class LeaderboardController : MonoBehaviour
{
    private static LeaderboardController instance;
    public string idLeaderboardADR;
    public string idLeaderboardIOS;
    public static LeaderboardController Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Show_LeaderBoard_SignIn(false);
        }
        else
        {
            // If the test request fails, authentication is skipped and nothing is reported until
            // ShowLeaderboar runs.
            StartCoroutine(checkInternetConnection((isConnected) => {
                if (isConnected)
                {
                    Social.localUser.Authenticate(success => {
                        // The callback submits without checking whether authentication succeeded.
                        submitHighScore(PlayerPrefs.GetInt("best"));
                    });
                }
            }));
        }    
    }
    public void ShowLeaderboar()
    {
        if (Application.platform == RuntimePlatform.Android)
            Show_LeaderBoard_SignIn(true);
        else
        {
            submitHighScore(PlayerPrefs.GetInt("best"));
            showLeaderBoardsUI();
        }
    }

    /// <summary>
    /// Any request error counts as offline; the callback runs once, after the download finishes.
    /// </summary>
    System.Collections.IEnumerator checkInternetConnection(Action<bool> action)
    {
        WWW www = new WWW("http://google.com");
        yield return www;
        if (www.error != null)
        {
            action(false);
        }
        else
        {
            action(true);
        }
    }

    public void showLeaderBoardsUI()
    {
        Social.ShowLeaderboardUI();
        submitHighScore(PlayerPrefs.GetInt("best"));
    }

    public void submitHighScore(int score)
    {
        // The completion callback does nothing with the result.
        Social.ReportScore(score, idLeaderboardIOS, success => {
        });
    }
    private void Show_LeaderBoard_SignIn(bool show)
    {
        if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
        {
            GooglePlayManager.Instance.SubmitScoreById(idLeaderboardADR, PlayerPrefs.GetInt("best"));
            if (show)
                GooglePlayManager.Instance.ShowLeaderBoardsUI();
        }
        else
        {
            GooglePlayConnection.Instance.Connect();
        }
    }
}
