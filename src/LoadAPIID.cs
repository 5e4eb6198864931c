/*
 * Downloads a JSON config from linkId and passes its ad ids and ad-count settings to ManagerScore
 * and AdmodADS, then starts ads through Init. The first instance persists across scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;
using Facebook.Unity;
using GoogleMobileAds.Api;

public class LoadAPIID : MonoBehaviour
{

    public static LoadAPIID instance;

    string checkStr;
    public string linkId, gameName;

    void Awake()
    {
        // A later copy destroys its own object, so the first instance stays.
        if (instance)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = this;
        }
        DontDestroyOnLoad(gameObject);
    }
    // Use this for initialization
    void Start()
    {
        StartCoroutine(GetDataInternet());
    }
    IEnumerator GetDataInternet()
    {
        
        WWW w = new WWW(linkId);
        yield return w;
        if (w.error != null)
        {
            // On a network error, ads start with the ids already set on AdmodADS in the Inspector.
            AdmodADS.instance.Init(AdmodADS.instance.Baner,AdmodADS.instance.fullBaner);
        }
        else
        {
            checkStr = w.text;
            var dict = Json.Deserialize(checkStr) as Dictionary<string, object>;
            // Expects dict[gameName]["admod"] holding "id" and "setting" objects; a missing key or
            // non-integer setting throws, and Init is then never reached.
            var game = (Dictionary<string, object>)dict[gameName];
            var admob = (Dictionary<string, object>)game["admod"];
            var ids = (Dictionary<string, object>)admob["id"];
            var settings = (Dictionary<string, object>)admob["setting"];
            ManagerScore.intance.countadmob= int.Parse(settings["countdie"].ToString());
            ManagerScore.intance.scoreadmob = int.Parse(settings["scoredie"].ToString());
            // Set before Init, because Init's rewarded-video request reads BanerVideo.
            AdmodADS.instance.BanerVideo=ids["bannervideo"].ToString();
            AdmodADS.instance.Init(ids["banner"].ToString(), ids["fullbanner"].ToString());
        }
    }
}
