/*
 * Queues leaderboard scores and achievements and reports them to Game Center once the local player
 * is signed in, then checks saved progress to decide which achievements to award. Awake publishes
 * the instance and marks the network reachable, and Start waits five seconds before trying to log
 * in. Login authenticates only if Game Center is available. Every submission goes into one of two
 * queues, and a queue is flushed whenever isGCReady holds, so anything submitted before sign-in
 * waits until onPlayerAuthenticated. When an achievement report finishes, its identifier is stored
 * as 1 in PlayerPrefs, and updateAchievements skips any achievement whose key is already 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameCenterObject : MonoBehaviour
{
    /// <summary>
    /// Only onPlayerAuthenticated sets this true. It is one of the three flags that isGCReady
    /// requires.
    /// </summary>
    public bool gcLogin = false;
    /// <summary>
    /// Refreshed from isGameCenterAvailable on every Login call, including the retries made by
    /// ShowLeaderBoards and ShowAchievements.
    /// </summary>
    public bool gcAvailable = false;
    /// <summary>
    /// Set by checkInternet. While it is false, _Login does not call Login.
    /// </summary>
    public bool internetReachability = false;
    /// <summary>
    /// Static handle assigned in Awake. If more than one object wakes, the last one to wake is the
    /// one held here.
    /// </summary>
    public static GameCenterObject instance;

    /// <summary>
    /// One pending report. ID is the leaderboard or achievement identifier, and val is the score or
    /// the achievement value, so a single float field serves both queues.
    /// </summary>
    public struct sGCQueueItem
    {
        public string ID;
        public float val;
    }

    /// <summary>
    /// Pending reports kept in submission order. An entry leaves its queue only when it is dequeued
    /// while isGCReady is true.
    /// </summary>
    Queue<sGCQueueItem> score_queue = new Queue<sGCQueueItem>();
    Queue<sGCQueueItem> achievement_queue = new Queue<sGCQueueItem>();
    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
        checkInternet();
    }
    void OnEnable()
    {
        // These events are static, so every handler added here has a matching removal in
        // OnDisable. Without that removal, the static delegates would keep calling into a disabled
        // or destroyed object.
        GameCenterManager.playerAuthenticatedEvent += onPlayerAuthenticated;
        GameCenterManager.playerFailedToAuthenticateEvent += onPlayerFailedToAuthenticate;
        GameCenterManager.reportScoreFinishedEvent += reportScoreFinished;
        GameCenterManager.reportScoreFailedEvent += reportScoreFailed;
        GameCenterManager.reportAchievementFinishedEvent += reportAchievementFinished;
        GameCenterManager.reportAchievementFailedEvent += reportAchievementFailed;
    }
    void OnDisable()
    {
        GameCenterManager.playerAuthenticatedEvent -= onPlayerAuthenticated;
        GameCenterManager.playerFailedToAuthenticateEvent -= onPlayerFailedToAuthenticate;
        GameCenterManager.reportScoreFinishedEvent -= reportScoreFinished;
        GameCenterManager.reportScoreFailedEvent -= reportScoreFailed;
        GameCenterManager.reportAchievementFinishedEvent -= reportAchievementFinished;
        GameCenterManager.reportAchievementFailedEvent -= reportAchievementFailed;
    }
    /// <summary>
    /// gcLogin is set first so that the two flushes see isGCReady as true, given the other two
    /// flags. Queued items are sent before updateAchievements runs, and achievements it adds are
    /// reported immediately.
    /// </summary>
    void onPlayerAuthenticated()
    {
        gcLogin = true;
        _SubmitQueuedHighscore();
        _SubmitQueuedAchievement();
        updateAchievements();
    }
    void onPlayerFailedToAuthenticate(string error)
    {
        print("onPlayerFailedToAuthenticate");
    }
    void reportScoreFinished(string category)
    {
    }
    void reportScoreFailed(string error)
    {
        print("reportScoreFailed");
    }
    void reportAchievementFinished(string identifier)
    {
        // Records the achievement locally as done. updateAchievements tests this same key against
        // 0, so a finished achievement is not submitted again on later logins.
        PlayerPrefs.SetInt(identifier, 1);
    }
    void reportAchievementFailed(string error)
    {
        print("reportAchievementFailed");
    }
    // Use this for initialization
    void Start()
    {
        // Invoke finds the method by name, so this string must match _Login exactly. The call runs
        // five seconds after Start.
        Invoke("_Login", 5);
    }
    void _Login()
    {
        if (internetReachability)
            Login();
    }
    public void OnApplicationPause(bool pause)
    {
    }
    public void checkInternet()
    {
        internetReachability = true;
    }
    void Login()
    {
        // Availability is rechecked on every call, and authentication is requested only when the
        // check succeeds.
        gcAvailable = GameCenterBinding.isGameCenterAvailable();
        if (gcAvailable)
            GameCenterBinding.authenticateLocalPlayer();
    }
    public bool isGCReady()
    {
        // All three flags must hold. For example, if Game Center is available and the network is
        // reachable but authentication has not finished, the result is false and submissions stay
        // queued.
        return gcAvailable && gcLogin && internetReachability;
    }
    public void ShowLeaderBoards()
    {
        // When not ready, nothing is shown. Login is started instead, and the caller has to ask
        // again after authentication.
        if (isGCReady())
            GameCenterBinding.showLeaderboards();
        else
            Login();
    }
    public void ShowAchievements()
    {
        if (isGCReady())
            GameCenterBinding.showAchievements();
        else
            Login();
    }
    /// <summary>
    /// The int score is stored in the float field and cast back to long when it is reported.
    /// </summary>
    public void SubmitHighscore(string leaderboardID, int score)
    {
        sGCQueueItem item = new sGCQueueItem();
        item.ID = leaderboardID;
        item.val = score;
        score_queue.Enqueue(item);
        // Flushes immediately. If Game Center is not ready, the new item simply waits in the
        // queue.
        _SubmitQueuedHighscore();
    }
    public void SubmitAchievement(string achievementID)
    {
        sGCQueueItem item = new sGCQueueItem();
        item.ID = achievementID;
        // Every achievement is queued with the fixed value 100, which is passed unchanged to
        // reportAchievement.
        item.val = 100;
        achievement_queue.Enqueue(item);
        _SubmitQueuedAchievement();
    }
    void _SubmitQueuedHighscore()
    {
        // Readiness is rechecked on each pass. Reports are sent back to back without waiting for
        // the finished events, and reportScoreFailed only prints, so a failed item is not queued
        // again.
        while (isGCReady() && score_queue.Count > 0)
        {
            sGCQueueItem item = score_queue.Dequeue();
            GameCenterBinding.reportScore(item.ID, (long)item.val);
        }
    }
    void _SubmitQueuedAchievement()
    {
        while (isGCReady() && achievement_queue.Count > 0)
        {
            sGCQueueItem item = achievement_queue.Dequeue();
            GameCenterBinding.reportAchievement(item.ID, item.val);
        }
    }
    /// <summary>
    /// Runs only when SaveGame.instance.Demo is false. Each block submits one achievement when its
    /// PlayerPrefs key is still 0 and its condition holds. An achievement that was submitted but
    /// never confirmed by reportAchievementFinished is submitted again on the next authentication.
    /// </summary>
    void updateAchievements()
    {
        // Reused by each category block to count purchased items. Every block resets it to 0
        // first.
        var suma = 0;
        if (SaveGame.instance.Demo == false)
        {
            // Awarded once SaveGame.TotalDzbaneksNo reaches 3.
            if (SaveGame.TotalDzbaneksNo >= 3)
            {
                print ("++++++++++ xx");
                if (PlayerPrefs.GetInt("LCP_E01", 0) == 0)
                {
                    print ("++++++++++ yy");

                    SubmitAchievement("LCP_E01");
                }
            }
            // Same counter as above, with a threshold of 100.
            if (SaveGame.TotalDzbaneksNo >= 100 && PlayerPrefs.GetInt("LCP_H02", 0) == 0)
            {
                SubmitAchievement("LCP_H02");
            }
            // Counts the items in Kategorie[2] whose "ItemKupiony" plus id key equals 1, and
            // awards only if that count equals the list length. For example, with 4 items of which
            // 3 are bought, 3 does not equal 4 and nothing is sent. An empty list gives 0 equal to
            // 0, which awards.
            if (PlayerPrefs.GetInt("LCP_E04", 0) == 0)
            {
                suma = 0;
                for (int i = 0; i < Inventory.instance.Kategorie[2].Lista.Length; i++)
                {
                    int id = Inventory.instance.Kategorie[2].Lista[i].id;
                    if (PlayerPrefs.GetInt("ItemKupiony" + id, 0) == 1)
                        suma++;
                }
                if (suma == Inventory.instance.Kategorie[2].Lista.Length)
                {
                    SubmitAchievement("LCP_E04");
                }
            }
            // The same pattern repeats for each following key. E05 through E15 use Kategorie[3]
            // through Kategorie[13] in order.
            if (PlayerPrefs.GetInt("LCP_E05", 0) == 0)
            {
                suma = 0;
                for (int i = 0; i < Inventory.instance.Kategorie[3].Lista.Length; i++)
                {
                    int id = Inventory.instance.Kategorie[3].Lista[i].id;
                    if (PlayerPrefs.GetInt("ItemKupiony" + id, 0) == 1)
                        suma++;
                }
                if (suma == Inventory.instance.Kategorie[3].Lista.Length)
                {
                    SubmitAchievement("LCP_E05");
                }
            }
            if (PlayerPrefs.GetInt("LCP_E06", 0) == 0)
            {
                suma = 0;
                for (int i = 0; i < Inventory.instance.Kategorie[4].Lista.Length; i++)
                {
                    int id = Inventory.instance.Kategorie[4].Lista[i].id;
                    if (PlayerPrefs.GetInt("ItemKupiony" + id, 0) == 1)
                        suma++;
                }
                if (suma == Inventory.instance.Kategorie[4].Lista.Length)
                {
                    SubmitAchievement("LCP_E06");
                }
            }
            if (PlayerPrefs.GetInt("LCP_E07", 0) == 0)
            {
                suma = 0;
                for (int i = 0; i < Inventory.instance.Kategorie[5].Lista.Length; i++)
                {
                    int id = Inventory.instance.Kategorie[5].Lista[i].id;
                    if (PlayerPrefs.GetInt("ItemKupiony" + id, 0) == 1)
                        suma++;
                }
                if (suma == Inventory.instance.Kategorie[5].Lista.Length)
                {
                    SubmitAchievement("LCP_E07");
                }
            }
            if (PlayerPrefs.GetInt("LCP_E08", 0) == 0)
            {
                suma = 0;
                for (int i = 0; i < Inventory.instance.Kategorie[6].Lista.Length; i++)
                {
                    int id = Inventory.instance.Kategorie[6].Lista[i].id;
                    if (PlayerPrefs.GetInt("ItemKupiony" + id, 0) == 1)
                        suma++;
                }
                if (suma == Inventory.instance.Kategorie[6].Lista.Length)
                {
                    SubmitAchievement("LCP_E08");
                }
            }
            if (PlayerPrefs.GetInt("LCP_E09", 0) == 0)
            {
                suma = 0;
                for (int i = 0; i < Inventory.instance.Kategorie[7].Lista.Length; i++)
                {
                    int id = Inventory.instance.Kategorie[7].Lista[i].id;
                    if (PlayerPrefs.GetInt("ItemKupiony" + id, 0) == 1)
                        suma++;
                }
                if (suma == Inventory.instance.Kategorie[7].Lista.Length)
                {
                    SubmitAchievement("LCP_E09");
                }
            }
            if (PlayerPrefs.GetInt("LCP_E10", 0) == 0)
            {
                suma = 0;
                for (int i = 0; i < Inventory.instance.Kategorie[8].Lista.Length; i++)
                {
                    int id = Inventory.instance.Kategorie[8].Lista[i].id;
                    if (PlayerPrefs.GetInt("ItemKupiony" + id, 0) == 1)
                        suma++;
                }
                if (suma == Inventory.instance.Kategorie[8].Lista.Length)
                {
                    SubmitAchievement("LCP_E10");
                }
            }
            if (PlayerPrefs.GetInt("LCP_E11", 0) == 0)
            {
                suma = 0;
                for (int i = 0; i < Inventory.instance.Kategorie[9].Lista.Length; i++)
                {
                    int id = Inventory.instance.Kategorie[9].Lista[i].id;
                    if (PlayerPrefs.GetInt("ItemKupiony" + id, 0) == 1)
                        suma++;
                }
                if (suma == Inventory.instance.Kategorie[9].Lista.Length)
                {
                    SubmitAchievement("LCP_E11");
                }
            }
            if (PlayerPrefs.GetInt("LCP_E12", 0) == 0)
            {
                suma = 0;
                for (int i = 0; i < Inventory.instance.Kategorie[10].Lista.Length; i++)
                {
                    int id = Inventory.instance.Kategorie[10].Lista[i].id;
                    if (PlayerPrefs.GetInt("ItemKupiony" + id, 0) == 1)
                        suma++;
                }
                if (suma == Inventory.instance.Kategorie[10].Lista.Length)
                {
                    SubmitAchievement("LCP_E12");
                }
            }
            if (PlayerPrefs.GetInt("LCP_E13", 0) == 0)
            {
                suma = 0;
                for (int i = 0; i < Inventory.instance.Kategorie[11].Lista.Length; i++)
                {
                    int id = Inventory.instance.Kategorie[11].Lista[i].id;
                    if (PlayerPrefs.GetInt("ItemKupiony" + id, 0) == 1)
                        suma++;
                }
                if (suma == Inventory.instance.Kategorie[11].Lista.Length)
                {
                    SubmitAchievement("LCP_E13");
                }
            }
            if (PlayerPrefs.GetInt("LCP_E14", 0) == 0)
            {
                suma = 0;
                for (int i = 0; i < Inventory.instance.Kategorie[12].Lista.Length; i++)
                {
                    int id = Inventory.instance.Kategorie[12].Lista[i].id;
                    if (PlayerPrefs.GetInt("ItemKupiony" + id, 0) == 1)
                        suma++;
                }
                if (suma == Inventory.instance.Kategorie[12].Lista.Length)
                {
                    SubmitAchievement("LCP_E14");
                }
            }
            if (PlayerPrefs.GetInt("LCP_E15", 0) == 0)
            {
                suma = 0;
                for (int i = 0; i < Inventory.instance.Kategorie[13].Lista.Length; i++)
                {
                    int id = Inventory.instance.Kategorie[13].Lista[i].id;
                    if (PlayerPrefs.GetInt("ItemKupiony" + id, 0) == 1)
                        suma++;
                }
                if (suma == Inventory.instance.Kategorie[13].Lista.Length)
                {
                    SubmitAchievement("LCP_E15");
                }
            }
            // M01 checks Kategorie[14]. Note that M02 checks index 16 and M03 checks index 15.
            if (PlayerPrefs.GetInt("LCP_M01", 0) == 0)
            {
                suma = 0;
                for (int i = 0; i < Inventory.instance.Kategorie[14].Lista.Length; i++)
                {
                    int id = Inventory.instance.Kategorie[14].Lista[i].id;
                    if (PlayerPrefs.GetInt("ItemKupiony" + id, 0) == 1)
                        suma++;
                }
                if (suma == Inventory.instance.Kategorie[14].Lista.Length)
                {
                    SubmitAchievement("LCP_M01");
                }
            }
            if (PlayerPrefs.GetInt("LCP_M02", 0) == 0)
            {
                suma = 0;
                for (int i = 0; i < Inventory.instance.Kategorie[16].Lista.Length; i++)
                {
                    int id = Inventory.instance.Kategorie[16].Lista[i].id;
                    if (PlayerPrefs.GetInt("ItemKupiony" + id, 0) == 1)
                        suma++;
                }
                if (suma == Inventory.instance.Kategorie[16].Lista.Length)
                {
                    SubmitAchievement("LCP_M02");
                }
            }
            if (PlayerPrefs.GetInt("LCP_M03", 0) == 0)
            {
                suma = 0;
                for (int i = 0; i < Inventory.instance.Kategorie[15].Lista.Length; i++)
                {
                    int id = Inventory.instance.Kategorie[15].Lista[i].id;
                    if (PlayerPrefs.GetInt("ItemKupiony" + id, 0) == 1)
                        suma++;
                }
                if (suma == Inventory.instance.Kategorie[15].Lista.Length)
                {
                    SubmitAchievement("LCP_M03");
                }
            }
            if (PlayerPrefs.GetInt("LCP_M04", 0) == 0)
            {
                suma = 0;
                for (int i = 0; i < Inventory.instance.Kategorie[1].Lista.Length; i++)
                {
                    int id = Inventory.instance.Kategorie[1].Lista[i].id;
                    // In this category an item also counts as bought when its Kupiony flag is set,
                    // even if its PlayerPrefs key is not 1.
                    if (PlayerPrefs.GetInt("ItemKupiony" + id, 0) == 1 ||
                        Inventory.instance.Kategorie[1].Lista[i].Kupiony)
                        suma++;
                }
                if (suma == Inventory.instance.Kategorie[1].Lista.Length)
                {
                    SubmitAchievement("LCP_M04");
                }
            }
            if (PlayerPrefs.GetInt("LCP_M05", 0) == 0)
            {
                suma = 0;
                for (int i = 0; i < Inventory.instance.Kategorie[0].Lista.Length; i++)
                {
                    int id = Inventory.instance.Kategorie[0].Lista[i].id;
                    if (PlayerPrefs.GetInt("ItemKupiony" + id, 0) == 1)
                        suma++;
                }
                // The count must equal exactly one less than the list length. For example, with 6
                // items, 5 keys set to 1 awards the achievement.
                if (suma == Inventory.instance.Kategorie[0].Lista.Length - 1)//minus default
                {
                    SubmitAchievement("LCP_M05");
                }
            }
            // Awarded when the "Kapucha" PlayerPrefs value is at least 10000.
            if (PlayerPrefs.GetInt("LCP_H04", 0) == 0 &&
                PlayerPrefs.GetInt("Kapucha", 0) >= 10000)
            {
                SubmitAchievement("LCP_H04");
            }
            // Awarded when the saved count returned by getSavedDzbaneksNo reaches MaxDzbaneksNo.
            if (PlayerPrefs.GetInt("LCP_S01", 0) == 0 &&
                SaveGame.instance.getSavedDzbaneksNo() >= SaveGame.instance.MaxDzbaneksNo)
            {
                SubmitAchievement("LCP_S01");
            }
            // Awarded once PublishedDzbaneksNo is above zero.
            if (PlayerPrefs.GetInt("LCP_S03", 0) == 0 &&
                SaveGame.PublishedDzbaneksNo > 0)
            {
                SubmitAchievement("LCP_S03");
            }
            // Awarded once at least one saved item exists according to getSavedDzbaneksNo.
            if (PlayerPrefs.GetInt("LCP_E02", 0) == 0 &&
                SaveGame.instance.getSavedDzbaneksNo() > 0)
            {
                SubmitAchievement("LCP_E02");
            }
            // Compares MaxMail with the last index of Mails. For example, with 12 mails, MaxMail
            // must be at least 11.
            if (PlayerPrefs.GetInt("LCP_H05", 0) == 0 &&
                SaveGame.MaxMail >= Inventory.instance.mailbox.Mails.Length - 1)
            {
                SubmitAchievement("LCP_H05");
            }
        }
    }
}
