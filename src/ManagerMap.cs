/*
 * Places pooled obstacles and background towers along the track and gathers them back when a run
 * restarts. RandomMap steps two marker transforms 40.3 units along x and shows an obstacle from
 * the easy, medium or hard pool chosen by ManagerScore's current score. RandomBackTowe shows a
 * tower at the second marker from the pool chosen by the tag on ManagerBack's first ChangerBack
 * entry, and moves Congtroi when that tag differs from the last one. The three Comtinue methods
 * reset player, camera, score, UI and markers through the other managers, then sort every shown
 * piece back into its pool by the first letter of its name and hide it. The pools and Sum lists
 * are shared by all of these: placement takes a piece out of its pool, and only pieces listed in a
 * Sum list can come back.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Recycles obstacles and background towers: active pieces go back to their pools on reset and are
/// taken out when placed ahead of the player. A pool that runs empty takes back its piece that lies
/// furthest behind.
/// </summary>
public class ManagerMap : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the latest instance of this component, giving other scripts static access.
    /// </summary>
    public static ManagerMap instance;
    /// <summary>
    /// Marker advanced by RandomMap, where each obstacle is placed. It is a separate field from
    /// positionNext below, which the resets move instead.
    /// </summary>
    public Transform positionnext;
    /// <summary>
    /// Marker advanced together with positionnext; each tower and the Congtroi object are placed at
    /// its position.
    /// </summary>
    public Transform positionmap;
    public Transform cameraPositionStart;

    public Transform playerPoCurrent;
    public Transform cameraPoCurrent;
    public Transform positionMap;
    public Transform positionNext;
    public Transform positionLoadMap;
    public Transform positionLoadMapBegine;

    /// <summary>
    /// Scratch strings holding the first letter of the name being sorted in a reset loop.
    /// </summary>
    private string backxuly;
    private string xuly;
    private int lastBack=1;
    /// <summary>
    /// Fixed ids of the five background types, compared with lastBack to detect a change of type.
    /// </summary>
    private int back1 = 1, back2 = 2, back3=3, back4 = 4, back5=5;
    /// <summary>
    /// Last random pick in RandomMap and RandomBackTowe; each call overwrites it before use.
    /// </summary>
    private int index;
    private int indexT;


    public GameObject Congtroi;

    /// <summary>
    /// Pools of hidden obstacles by level: in the resets, names starting with G go to Obstance, M
    /// to ObstanceM, and any other first letter to ObstanceH.
    /// </summary>
    public List<GameObject> Obstance = new List<GameObject>();
    public List<GameObject> ObstanceM = new List<GameObject>();
    public List<GameObject> ObstanceH = new List<GameObject>();
    /// <summary>
    /// Obstacles the resets and TakeBack scan; a piece missing from this list is never put back in
    /// a pool.
    /// </summary>
    public List<GameObject> SumObstance = new List<GameObject>();

    /// <summary>
    /// Tower pools, one per tag back1 to back5, matched by the name letters M, H, B, F and N in
    /// that order.
    /// </summary>
    public List<GameObject> BackTower1 = new List<GameObject>();
    public List<GameObject> BackTower2 = new List<GameObject>();
    public List<GameObject> BackTower3 = new List<GameObject>();
    public List<GameObject> BackTower4= new List<GameObject>();
    public List<GameObject> BackTower5 = new List<GameObject>();
    /// <summary>
    /// Towers the resets and TakeBack scan, as SumObstance is for obstacles.
    /// </summary>
    public List<GameObject> SumBack = new List<GameObject>();
    private bool iscongtroi;

    private void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// Starts a new run. ManagerScore.SetStart zeroes the score before any placement, so the first
    /// RandomMap calls draw from Obstance.
    /// </summary>
    public void ComtinueGamePlay()
    {
        lastBack = back1;
        playerPoCurrent.gameObject.SetActive(true);
        Player.Instance.SetStart();
        // The playing reset puts both markers at y -0.3, where the menu and pause resets use the
        // origin.
        positionMap.position = new Vector3(0, -0.3f, 0);
        positionNext.position = new Vector3(0, -0.3f, 0);
        positionLoadMap.position = positionLoadMapBegine.position;
        ManagerScore.intance.SetStart();
        UIManager.intance.SetStart();
        cameraPoCurrent.position = cameraPositionStart.position;
        // An active piece is out of its pool, because placement activates it and removes it from
        // the list, so adding it back here and hiding it returns it once. Hidden pieces are
        // skipped.
        for (int i = 0; i < SumObstance.Count; i++)
        {
            if (SumObstance[i].gameObject.activeInHierarchy)
            {
                xuly = SumObstance[i].gameObject.name;
                // Remove(1) keeps only the first character; a name needs at least one character,
                // or String.Remove throws ArgumentOutOfRangeException.
                xuly = xuly.Remove(1);
                if (xuly == "G")
                {
                    Obstance.Add(SumObstance[i].gameObject);

                }
                else if (xuly == "M")
                {
                    ObstanceM.Add(SumObstance[i].gameObject);
                }
                else
                {
                    ObstanceH.Add(SumObstance[i].gameObject);
                }
                SumObstance[i].gameObject.SetActive(false);

            }

        }
        // Towers sort the same way, but a first letter outside M, H, B, F and N matches no branch:
        // that piece is hidden yet joins no pool, so it is not placed again.
        for (int i = 0; i < SumBack.Count; i++)
        {
            if (SumBack[i].gameObject.activeInHierarchy)
            {
                backxuly = SumBack[i].gameObject.name;
                backxuly = backxuly.Remove(1);
                if (backxuly == "M")
                {
                    BackTower1.Add(SumBack[i].gameObject);

                }
                else if (backxuly == "H")
                {
                    BackTower2.Add(SumBack[i].gameObject);
                }
                else if (backxuly == "B")
                {
                    BackTower3.Add(SumBack[i].gameObject);
                }
                else if (backxuly == "F")
                {
                    BackTower4.Add(SumBack[i].gameObject);
                }
                else if (backxuly == "N")
                {
                    BackTower5.Add(SumBack[i].gameObject);
                }
                SumBack[i].gameObject.SetActive(false);

            }
        }
        ManagerBack.instance.SetStart();
        ManagerIntro.instance.SetStart();
    }
    /// <summary>
    /// Resets to the menu with the same return of pieces; ManagerScore.SetMenu keeps scoring off,
    /// markers go to the origin and ManagerIntro gets SetMenu, while ManagerBack still gets
    /// SetStart.
    /// </summary>
    public void ComtinueGameMenu()
    {
        lastBack = back1;
        playerPoCurrent.gameObject.SetActive(true);
        Player.Instance.SetMenu();
        positionMap.position = Vector3.zero;
        positionNext.position = Vector3.zero;
        positionLoadMap.position = positionLoadMapBegine.position;
        ManagerScore.intance.SetMenu();
        UIManager.intance.SetMenu();
        cameraPoCurrent.position = cameraPositionStart.position;
        for (int i = 0; i < SumObstance.Count; i++)
        {
            if (SumObstance[i].gameObject.activeInHierarchy)
            {
                xuly = SumObstance[i].gameObject.name;
                xuly = xuly.Remove(1);
                if (xuly == "G")
                {
                    Obstance.Add(SumObstance[i].gameObject);

                }
                else if (xuly == "M")
                {
                    ObstanceM.Add(SumObstance[i].gameObject);
                }
                else
                {
                    ObstanceH.Add(SumObstance[i].gameObject);
                }
                SumObstance[i].gameObject.SetActive(false);

            }

        }
        for (int i = 0; i < SumBack.Count; i++)
        {
            if (SumBack[i].gameObject.activeInHierarchy)
            {
                backxuly = SumBack[i].gameObject.name;
                backxuly = backxuly.Remove(1);
                if (backxuly == "M")
                {
                    BackTower1.Add(SumBack[i].gameObject);

                }
                else if (backxuly == "H")
                {
                    BackTower2.Add(SumBack[i].gameObject);
                }
                else if (backxuly == "B")
                {
                    BackTower3.Add(SumBack[i].gameObject);
                }
                else if (backxuly == "F")
                {
                    BackTower4.Add(SumBack[i].gameObject);
                }
                else if (backxuly == "N")
                {
                    BackTower5.Add(SumBack[i].gameObject);
                }
                SumBack[i].gameObject.SetActive(false);

            }
        }
        ManagerBack.instance.SetStart();
        ManagerIntro.instance.SetMenu();
    }
    /// <summary>
    /// Menu reset reached from pause. Time.timeScale goes back to 1 first, so frame-time driven
    /// updates such as the score count move again; the player is then stopped and the pause UI
    /// shown.
    /// </summary>
    public void ComtinueGameWhenPause()
    {
        lastBack = back1;
        Time.timeScale = 1;
        playerPoCurrent.gameObject.SetActive(true);
        Player.Instance.SetMenu();
        Player.Instance.StopPlayer();
        positionMap.position = Vector3.zero;
        positionNext.position = Vector3.zero;
        positionLoadMap.position = positionLoadMapBegine.position;
        ManagerScore.intance.SetMenu();
        UIManager.intance.SetPause();
        cameraPoCurrent.position = cameraPositionStart.position;
        for (int i = 0; i < SumObstance.Count; i++)
        {
            if (SumObstance[i].gameObject.activeInHierarchy)
            {
                xuly = SumObstance[i].gameObject.name;
                xuly = xuly.Remove(1);
                if (xuly == "G")
                {
                    Obstance.Add(SumObstance[i].gameObject);

                }
                else if (xuly == "M")
                {
                    ObstanceM.Add(SumObstance[i].gameObject);
                }
                else
                {
                    ObstanceH.Add(SumObstance[i].gameObject);
                }
                SumObstance[i].gameObject.SetActive(false);

            }

        }
        for (int i = 0; i < SumBack.Count; i++)
        {
            if (SumBack[i].gameObject.activeInHierarchy)
            {
                backxuly = SumBack[i].gameObject.name;
                backxuly = backxuly.Remove(1);
                if (backxuly == "M")
                {
                    BackTower1.Add(SumBack[i].gameObject);

                }
                else if (backxuly == "H")
                {
                    BackTower2.Add(SumBack[i].gameObject);
                }
                else if (backxuly == "B")
                {
                    BackTower3.Add(SumBack[i].gameObject);
                }
                else if (backxuly == "F")
                {
                    BackTower4.Add(SumBack[i].gameObject);
                }
                else if (backxuly == "N")
                {
                    BackTower5.Add(SumBack[i].gameObject);
                }
                SumBack[i].gameObject.SetActive(false);

            }
        }
        ManagerBack.instance.SetStart();
        ManagerIntro.instance.SetMenu();
    }


    /// <summary>
    /// Thresholds are strict: a score of exactly 800 still draws from ObstanceM, 800.1 from
    /// ObstanceH, and exactly 400 from Obstance. Both markers end at positionnext's y.
    /// </summary>
    public void RandomMap(Transform p)
    {
        positionnext.position = new Vector3(positionnext.position.x + 40.3f, positionnext.position.y);
        positionmap.position = new Vector3(positionmap.position.x + 40.3f, positionnext.position.y);
        if (ManagerScore.intance.scorecount > 800)
        {
            TakeBack(ObstanceH, SumObstance, "H");
            // The int overload of Random.Range excludes the maximum, so index lies in 0 to
            // Count-1; this needs a non-empty pool, which TakeBack supplies whenever a matching
            // piece is shown.
            index = Random.Range(0, ObstanceH.Count);
            ObstanceH[index].gameObject.SetActive(true);
            ObstanceH[index].gameObject.transform.position = positionnext.position;
            // The placed piece leaves its pool; an empty pool has first taken back its piece that lies
            // furthest behind.
            ObstanceH.Remove(ObstanceH[index]);

        }
        else if (ManagerScore.intance.scorecount > 400)
        {
            TakeBack(ObstanceM, SumObstance, "M");
            index = Random.Range(0, ObstanceM.Count);
            ObstanceM[index].gameObject.SetActive(true);
            ObstanceM[index].gameObject.transform.position = positionnext.position;
            ObstanceM.Remove(ObstanceM[index]);

        }
        else
        {
            TakeBack(Obstance, SumObstance, "G");
            index = Random.Range(0, Obstance.Count);
            Obstance[index].gameObject.SetActive(true);
            Obstance[index].gameObject.transform.position = positionnext.position;
            Obstance.Remove(Obstance[index]);
        }
    }
    /// <summary>
    /// Trace: after back1 towers, a back3 tag finds lastBack 1, moves Congtroi to positionmap and
    /// sets lastBack to 3, so later back3 towers leave it in place. A tag other than back1 to back5
    /// places nothing.
    /// </summary>
    public void RandomBackTowe(Transform p)
    {
        // ChangerBack[0] is read before the null test, so that list needs at least one entry.
        if (ManagerBack.instance.ChangerBack[0].gameObject != null)
        {
            if (ManagerBack.instance.ChangerBack[0].gameObject.tag== "back1")
            {
                // The letter given to TakeBack matches the one the resets use for this pool, so
                // only a shown tower of the same kind is borrowed.
                TakeBack(BackTower1, SumBack, "M");
                indexT = Random.Range(0, BackTower1.Count);
                BackTower1[indexT].gameObject.SetActive(true);
                BackTower1[indexT].gameObject.transform.position = positionmap.position;
                BackTower1.Remove(BackTower1[indexT]);
                // iscongtroi is cleared first, so the gate moves only when lastBack shows the
                // background type has changed since the last tower.
                iscongtroi = false;
                if (iscongtroi == false && lastBack != back1)
                {
                    iscongtroi = true;
                    Congtroi.transform.position = positionmap.position;
                }
                // lastBack records the last background type; resets set it to back1, so the first
                // tower of type 1 after a reset does not move the gate.
                lastBack = back1;

            }
            else if (ManagerBack.instance.ChangerBack[0].gameObject.tag == "back2")
            {
                TakeBack(BackTower2, SumBack, "H");
                indexT = Random.Range(0, BackTower2.Count);
                BackTower2[indexT].gameObject.SetActive(true);
                BackTower2[indexT].gameObject.transform.position = positionmap.position;
                BackTower2.Remove(BackTower2[indexT]);
                iscongtroi = false;
                if (iscongtroi == false && lastBack != back2)
                {
                    iscongtroi = true;
                    Congtroi.transform.position = positionmap.position;
                }
                lastBack = back2;
            }
            else if (ManagerBack.instance.ChangerBack[0].gameObject.tag == "back3")
            {
                TakeBack(BackTower3, SumBack, "B");
                indexT = Random.Range(0, BackTower3.Count);
                BackTower3[indexT].gameObject.SetActive(true);
                BackTower3[indexT].gameObject.transform.position = positionmap.position;
                BackTower3.Remove(BackTower3[indexT]);
                iscongtroi = false;
                if (iscongtroi == false && lastBack != back3)
                {
                    iscongtroi = true;
                    Congtroi.transform.position = positionmap.position;
                }
                lastBack = back3;
            }
            else if (ManagerBack.instance.ChangerBack[0].gameObject.tag == "back4")
            {
                TakeBack(BackTower4, SumBack, "F");
                indexT = Random.Range(0, BackTower4.Count);
                BackTower4[indexT].gameObject.SetActive(true);
                BackTower4[indexT].gameObject.transform.position = positionmap.position;
                BackTower4.Remove(BackTower4[indexT]);
                iscongtroi = false;
                if (iscongtroi == false && lastBack != back4)
                {
                    iscongtroi = true;
                    Congtroi.transform.position = positionmap.position;
                }
                lastBack = back4;
            }
            else if (ManagerBack.instance.ChangerBack[0].gameObject.tag == "back5")
            {
                TakeBack(BackTower5, SumBack, "N");
                indexT = Random.Range(0, BackTower5.Count);
                BackTower5[indexT].gameObject.SetActive(true);
                BackTower5[indexT].gameObject.transform.position = positionmap.position;
                BackTower5.Remove(BackTower5[indexT]);
                iscongtroi = false;
                if (iscongtroi == false&& lastBack!=back5)
                {
                    iscongtroi = true;
                    Congtroi.transform.position = positionmap.position;
                }
                lastBack = back5;

            }
        } 
   
    }

    /// <summary>
    /// When the pool is empty, puts back the shown piece whose name starts with that letter and that
    /// lies furthest behind, so a long run goes on placing pieces.
    /// </summary>
    void TakeBack(List<GameObject> pool, List<GameObject> sum, string letter)
    {
        if (pool.Count > 0)
        {
            return;
        }
        GameObject behind = null;
        for (int i = 0; i < sum.Count; i++)
        {
            // Keeps the lowest x among shown pieces with the letter: for matching pieces at x 12,
            // -30 and 5, the one at -30 is taken. Only the exact letter counts here, while the
            // resets send any letter other than G and M to ObstanceH.
            if (sum[i].gameObject.activeInHierarchy && sum[i].gameObject.name.Remove(1) == letter
                && (behind == null || sum[i].transform.position.x < behind.transform.position.x))
            {
                behind = sum[i].gameObject;
            }
        }
        // If nothing matched, the pool stays empty.
        if (behind != null)
        {
            // The piece stays active; the caller moves it ahead and removes it from the pool
            // again.
            pool.Add(behind);
        }
    }
}
