/*
 * Runs the farm screen: on start it caches the four canvases, loads saved values from PlayerPrefs
 * into the static Values store, applies a one-time conversion of shard counts into grenade counts,
 * starts the income coroutine for the current time level and credits offline income for the AFK
 * level. Every frame it refreshes the BP and bank labels and, once a rewarded video is ready, adds
 * an ad button whose result grants a random crate. The open methods swap which canvas is active.
 * Savevalues, Saveskins and LoadGame are static, so other scripts such as Farmscript can persist
 * the shared state, and OnDestroy saves everything again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Advertisements;

public class FarmscreenHandler : MonoBehaviour {

    public GameObject helptextprefab;

    /// <summary>
    /// Default ticker text; the News label is set back to it after the away-income message and
    /// whenever another canvas is opened.
    /// </summary>
    string newstxt = "NEWS: The new Crates are here!";

    /// <summary>
    /// Holds the latest ad-reward drop instance so Adloot can destroy it after its delay.
    /// </summary>
    GameObject droppedadloot;

    public GameObject News;

    public Text Banktxt;

    /// <summary>
    /// Crate images shown by Adloot for each possible ad reward, paired with the crate counter that
    /// HandleAdResult increments.
    /// </summary>
    public Sprite gamescomcrate;
    public Sprite wanderercrate;
    public Sprite survivorcrate;
    public Sprite desperadocrate;
    public Sprite bikercrate;

    public GameObject addropprefab;

    public GameObject notificationprefab;

    public GameObject adbuttonprefab;

    /// <summary>
    /// True while an ad button exists or an ad is in progress; Update spawns a new button only when
    /// it is false, and HandleAdResult clears it for every result.
    /// </summary>
    public bool adbutton = false;

    public GameObject afkown;

    public Text BPtxt;

    /// <summary>
    /// Static so the canvas references stay usable after the canvases are deactivated, when
    /// GameObject.Find can no longer locate them.
    /// </summary>
    public static GameObject Maincanvas;
    public static GameObject Shopcanvas;
    public static GameObject Inventorycanvas;
    public static GameObject Settingscanvas;

    // Use this for initialization
    void Start() {
        
        
        Debug.Log(Application.persistentDataPath);

        // Looked up while all canvases are still active, because GameObject.Find only returns
        // active objects; the three side canvases are hidden right after.
        Maincanvas = GameObject.Find("Farm Screen");
        Shopcanvas = GameObject.Find("Canvas Shop");
        Inventorycanvas = GameObject.Find("Canvas Inventory");
        Settingscanvas = GameObject.Find("Canvas Settings");

        Shopcanvas.SetActive(false);
        Inventorycanvas.SetActive(false);
        Settingscanvas.SetActive(false);

        // Must run before the checks below, which read the loaded levels, flags and counts.
        LoadGame();

        // One-time conversion guarded by a saved flag: a fresh save reads 0, so this runs, moves
        // each shard count into a grenade count, zeroes the shard count and saves the flag as 1 so
        // later launches skip it.
        if (Values.firstopened21112017 == 0)
        {
            Values.grenadesown = Values.tapshardsown;
            Values.tapshardsown = 0;

            Values.flashgrenadesown = Values.timeshardsown;
            Values.timeshardsown = 0;

            Values.smokegrenadesown = Values.afkshardsown;
            Values.afkshardsown = 0;

            Values.firstopened21112017 = 1;

            Savevalues();
        }

        // Starts one income coroutine for time levels 1 to 3; level 0 or any other value starts
        // none.
        if (Values.timelevel == 1)
        {
            StartCoroutine(bppersecond(1, 1));           
        }

        if (Values.timelevel == 2)
        {
            StartCoroutine(bppersecond(2, 1));
        }

        if (Values.timelevel == 3)
        {
            StartCoroutine(bppersecond(3, 1));
        }

        // Offline income: the value from TimeMaster.CheckDate is capped at 604800 and multiplied
        // by afkupgrade[level] / 60, e.g. a rate of 6 and a value of 1000 gives 1000 * 0.1 = 100
        // BP, which is shown via shownewsagain and added to BP and the lifetime total.
        if (Values.afklevel == 1)
        {
            if (TimeMaster.instance.CheckDate() >= 604800)
            {
                string income = (604800 * (Values.afkupgrade[1] / 60f)).ToString("F2");
                StartCoroutine(shownewsagain(income));
                Values.BP += 604800 * (Values.afkupgrade[1] / 60f);
                Values.lifetimebpearned += 604800 * (Values.afkupgrade[1] / 60f);
            }
            else
            {
                string income = ((TimeMaster.instance.CheckDate() * (Values.afkupgrade[1] / 60f))).ToString("F2");
                StartCoroutine(shownewsagain(income));
                Values.BP += TimeMaster.instance.CheckDate() * (Values.afkupgrade[1] / 60f);
                Values.lifetimebpearned += TimeMaster.instance.CheckDate() * (Values.afkupgrade[1] / 60f);
            }
            TimeMaster.instance.SaveDate();
        }

        // Same calculation as level 1 but with afkupgrade[2]; only the branch whose level matches
        // afklevel runs.
        if (Values.afklevel == 2)
        {
            if (TimeMaster.instance.CheckDate() >= 604800)
            {
                string income = (604800 * (Values.afkupgrade[2] / 60f)).ToString("F2");
                StartCoroutine(shownewsagain(income));
                Values.BP += 604800 * (Values.afkupgrade[2] / 60f);
                Values.lifetimebpearned += 604800 * (Values.afkupgrade[2] / 60f);
            }
            else
            {
                string income = ((TimeMaster.instance.CheckDate() * (Values.afkupgrade[2] / 60f))).ToString("F2");
                StartCoroutine(shownewsagain(income));
                Values.BP += TimeMaster.instance.CheckDate() * (Values.afkupgrade[2] / 60f);
                Values.lifetimebpearned += TimeMaster.instance.CheckDate() * (Values.afkupgrade[2] / 60f);
            }
            TimeMaster.instance.SaveDate();
        }

        if (Values.afklevel == 3)
        {
            if (TimeMaster.instance.CheckDate() >= 604800)
            {
                string income = (604800 * (Values.afkupgrade[3] / 60f)).ToString("F2");
                StartCoroutine(shownewsagain(income));
                Values.BP += 604800 * (Values.afkupgrade[3] / 60f);
                Values.lifetimebpearned += 604800 * (Values.afkupgrade[3] / 60f);
            }
            else
            {
                string income = ((TimeMaster.instance.CheckDate() * (Values.afkupgrade[3] / 60f))).ToString("F2");
                StartCoroutine(shownewsagain(income));
                Values.BP += TimeMaster.instance.CheckDate() * (Values.afkupgrade[3] / 60f);
                Values.lifetimebpearned += TimeMaster.instance.CheckDate() * (Values.afkupgrade[3] / 60f);
            }
            TimeMaster.instance.SaveDate();
        }

        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

        // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh save would load crateno as 0;
        // it is raised to 1 here.
        if (Values.crateno == 0)
        {
            Values.crateno = 1;
        }

        // Removes the AFKIncomeanouncement object four seconds after start.
        StartCoroutine(Destroyafkanouncement());
    }

    /// <summary>
    /// Runs whenever the farm screen is enabled again, such as when returning from another canvas:
    /// it removes a leftover Weapondrop(Clone) and restarts the income coroutine, since Unity stops
    /// a MonoBehaviour's coroutines when its object is deactivated.
    /// </summary>
    void OnEnable()
    {
        if (GameObject.Find("Weapondrop(Clone)"))
        {
            Destroy(GameObject.Find("Weapondrop(Clone)"));
        }

        if (Values.timelevel == 1)
        {
            StartCoroutine(bppersecond(1, 1));
        }

        if (Values.timelevel == 2)
        {
            StartCoroutine(bppersecond(2, 1));
        }

        if (Values.timelevel == 3)
        {
            StartCoroutine(bppersecond(3, 1));
        }
    }

    /// <summary>
    /// Adds timeupgrade[level] to BP and the lifetime total, then waits repeatrate seconds, looping
    /// until the coroutine is stopped; the first payment happens as soon as it starts.
    /// </summary>
    IEnumerator bppersecond(int level, float repeatrate)
    {
        while (true)
        {            
            Values.BP = Values.BP + Values.timeupgrade[level];
            Values.lifetimebpearned = Values.lifetimebpearned + Values.timeupgrade[level];
            yield return new WaitForSeconds(repeatrate);
            Debug.Log("Repeated");            
        }
    }    

    /// <summary>
    /// Shows the away-income message on the News label for 3.5 seconds, then restores the default
    /// news text.
    /// </summary>
    public IEnumerator shownewsagain(string income)
    {
        GameObject.Find("News").GetComponent<Text>().text = "You collected " + income + " BP while you were away!";
        yield return new WaitForSeconds(3.5f);
        GameObject.Find("News").GetComponent<Text>().text = newstxt;
    }

    // Update is called once per frame
    void Update () {
        // Labels are rebuilt every frame: BP with one decimal, the bank with two.
        BPtxt.text = "" + Values.BP.ToString("F1");

        Banktxt.text = "Bank : " + Values.Dollar.ToString("F2") + " $";

        // Spawns one button per ad cycle; adbutton stays true until HandleAdResult resets it, so a
        // ready ad does not create a new button every frame.
        if (Advertisement.IsReady("rewardedVideo")&&adbutton==false)
        {
            var ad = Instantiate(adbuttonprefab);
            ad.transform.SetParent(GameObject.Find("Farm Screen").transform, false);

            // The button is named Ad so ShowAd can find and remove it.
            ad.GetComponent<Button>().onClick.AddListener(() => ShowAd());
            ad.name = "Ad";
            adbutton = true;     
        }
    }

    IEnumerator Destroyafkanouncement()
    {
        yield return new WaitForSeconds(4f);
        Destroy(GameObject.Find("AFKIncomeanouncement"));
    }

    public void helpbtn()
    {
        var help = Instantiate(helptextprefab);
        help.transform.SetParent(GameObject.Find("Farm Screen").transform, false);

        // The lookup by Helptext(Clone) relies on Unity naming an instance after its prefab with a
        // (Clone) suffix; destroyhelp uses the same name.
        GameObject.Find("Helptext(Clone)").GetComponent<Button>().onClick.AddListener(() => destroyhelp());
    }

    public void destroyhelp()
    {
        Destroy(GameObject.Find("Helptext(Clone)"));
    }

    public void openInventory()
    {
        // Each open method restores the news text and removes any ad-drop image still on screen
        // before swapping canvases.
        GameObject.Find("News").GetComponent<Text>().text = newstxt;
        if (GameObject.Find("addrop(Clone)"))
        {
            Destroy(GameObject.Find("addrop(Clone)"));
        }
        Settingscanvas.SetActive(false);
        Inventorycanvas.SetActive(true);
        Maincanvas.SetActive(false);
        
    }

    public void openShop()
    {
        GameObject.Find("News").GetComponent<Text>().text = newstxt;
        if (GameObject.Find("addrop(Clone)"))
        {
            Destroy(GameObject.Find("addrop(Clone)"));
        }
        Settingscanvas.SetActive(false);
        Shopcanvas.SetActive(true);
        Maincanvas.SetActive(false);
    }
    public void openSettings()
    {
        GameObject.Find("News").GetComponent<Text>().text = newstxt;
        if (GameObject.Find("addrop(Clone)"))
        {
            Destroy(GameObject.Find("addrop(Clone)"));
        }
        Settingscanvas.SetActive(true);
        Inventorycanvas.SetActive(false);
        Maincanvas.SetActive(false);
    }

    public void ShowAd()
    {
        // The result arrives later through HandleAdResult, while the button is destroyed right
        // away; adbutton stays true until then, which keeps Update from adding another button in
        // the meantime.
        Advertisement.Show("rewardedVideo", new ShowOptions
        {
            resultCallback = HandleAdResult
        });
        Destroy(GameObject.Find("Ad"));
    }

    void HandleAdResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                
                Debug.Log("Rewarded");
                // Random.Range with ints excludes the upper bound, so x is 0 to 99: 0-29 gives a
                // gamescom crate (30%), 30-44 wanderer (15%), 45-59 survivor (15%), 60-79
                // desperado (20%) and 80-99 biker (20%).
                int x = Random.Range(0, 100);
                Debug.Log(x);
                if (x >= 0&&x<=29)
                {
                    StartCoroutine(Adloot(gamescomcrate));
                    Values.Gamescomcratesown++;
                    Debug.Log("You got a Gamescomcrate");
                }
                else if(x >= 30 && x <= 44)
                {
                    StartCoroutine(Adloot(wanderercrate));
                    Values.wanderercratesown++;
                    Debug.Log("You got a Wanderercrate");
                }
                else if (x >= 45 && x <= 59)
                {
                    StartCoroutine(Adloot(survivorcrate));
                    Values.survivorcratesown++;
                    Debug.Log("You got a Survivorcrate");
                }
                else if (x >= 60 && x <= 79)
                {
                    StartCoroutine(Adloot(desperadocrate));
                    Values.Desperadocratesown++;
                    Debug.Log("You got a Desperadocrate");
                }
                else
                {
                    StartCoroutine(Adloot(bikercrate));
                    Values.Bikercratesown++;
                    Debug.Log("You got a Bikercrate");
                }
                // Saves right away so the granted crate is stored even if the app closes before
                // OnDestroy.
                Savevalues();
                adbutton = false;
                break;
            // Skipped and failed ads grant nothing but still clear adbutton, so a new button can
            // appear once the next ad is ready.
            case ShowResult.Skipped:
                Debug.Log("Skipped");
                adbutton = false;
                break;
            case ShowResult.Failed:
                Debug.Log("Failed");
                adbutton = false;
                break;
        }
    }

    IEnumerator createnotification(string message)
    {
        if(GameObject.Find("AFKIncomeanouncement")||GameObject.Find("Notificationwindow"))
        {
        }

        else
        {
            var notificationtoinst = Instantiate(notificationprefab);
            notificationtoinst.name = "Notificationwindow";
            notificationtoinst.transform.SetParent(GameObject.Find("Farm Screen").transform, false);
            GameObject.Find("Incometxt").GetComponent<Text>().text = message;
            yield return new WaitForSeconds(2);
            Destroy(notificationtoinst);
        }
    }

    /// <summary>
    /// Shows the won crate's image on the farm screen for 2.4 seconds, then destroys it.
    /// </summary>
    public IEnumerator Adloot(Sprite lootsprite)
    {
        droppedadloot = Instantiate(addropprefab);
        droppedadloot.GetComponent<Image>().sprite = lootsprite;
        droppedadloot.transform.SetParent(GameObject.Find("Farm Screen").transform, false);
        yield return new WaitForSeconds(2.4f);
        Destroy(droppedadloot);
    }

    /// <summary>
    /// Stores each skins entry under Skinno plus its index; LoadGame reads the same keys back over
    /// the same array length.
    /// </summary>
    public static void Saveskins()
    {
        for (int i = 0; i < Values.skinsown.Length; i++)
        {
            PlayerPrefs.SetInt("Skinno" + i, Values.skinsown[i]);
        }
    }

    /// <summary>
    /// Writes each value below to PlayerPrefs; the key names must match those in LoadGame, and some
    /// differ from the field names, such as thefirstkeyown stored as Gamescomkeysown.
    /// </summary>
    public static void Savevalues()
    {
        PlayerPrefs.SetFloat("BP", Values.BP);
        PlayerPrefs.SetFloat("$", Values.Dollar);
        PlayerPrefs.SetFloat("Inventoryvalue", Values.Inventoryvalue);
        PlayerPrefs.SetInt("Gamescomcratesown", Values.Gamescomcratesown);
        PlayerPrefs.SetInt("Gamescomkeysown", Values.thefirstkeyown);
        PlayerPrefs.SetInt("Survivorcratesown", Values.survivorcratesown);
        PlayerPrefs.SetInt("Wanderercratesown", Values.wanderercratesown);
        PlayerPrefs.SetInt("Desperadocratesown", Values.Desperadocratesown);
        PlayerPrefs.SetInt("Bikercratesown", Values.Bikercratesown);

        PlayerPrefs.SetInt("tapshardsown", Values.tapshardsown);
        PlayerPrefs.SetInt("timeshardsown", Values.timeshardsown);
        PlayerPrefs.SetInt("afkshardsown", Values.afkshardsown);

        PlayerPrefs.SetInt("Crateno", Values.crateno);

        PlayerPrefs.SetInt("Lifetimeclicked", Values.lifetimeclicked);
        PlayerPrefs.SetFloat("Lifetimedollarearned", Values.lifetimedollarearned);
        PlayerPrefs.SetInt("Lifetimecratesopened", Values.lifetimecratesopened);
        PlayerPrefs.SetFloat("Lifetimebpearned", Values.lifetimebpearned);

        PlayerPrefs.SetInt("Grenadesown", Values.grenadesown);
        PlayerPrefs.SetInt("Flashgrenadesown", Values.flashgrenadesown);
        PlayerPrefs.SetInt("Smokegrenadesown", Values.smokegrenadesown);

        PlayerPrefs.SetInt("firstopened21112017", Values.firstopened21112017);

        PlayerPrefs.SetInt("taplevel", Values.taplevel);
        PlayerPrefs.SetInt("timelevel", Values.timelevel);
        PlayerPrefs.SetInt("afklevel", Values.afklevel);

        Debug.Log("Gamesaved");
    }

    /// <summary>
    /// Reads the values back; any key never saved yields 0, which is why Start treats a crateno of
    /// 0 and a firstopened21112017 of 0 as fresh values.
    /// </summary>
    public static void LoadGame()
    {
        Values.BP = PlayerPrefs.GetFloat("BP");
        Values.Dollar = PlayerPrefs.GetFloat("$");
        Values.Inventoryvalue = PlayerPrefs.GetFloat("Inventoryvalue");
        Values.Gamescomcratesown = PlayerPrefs.GetInt("Gamescomcratesown");
        Values.thefirstkeyown = PlayerPrefs.GetInt("Gamescomkeysown");
        Values.survivorcratesown = PlayerPrefs.GetInt("Survivorcratesown");
        Values.wanderercratesown = PlayerPrefs.GetInt("Wanderercratesown");
        Values.Desperadocratesown = PlayerPrefs.GetInt("Desperadocratesown");
        Values.Bikercratesown = PlayerPrefs.GetInt("Bikercratesown");

        Values.crateno = PlayerPrefs.GetInt("Crateno");

        Values.lifetimeclicked = PlayerPrefs.GetInt("Lifetimeclicked");
        Values.lifetimedollarearned = PlayerPrefs.GetFloat("Lifetimedollarearned");
        Values.lifetimecratesopened = PlayerPrefs.GetInt("Lifetimecratesopened");
        Values.lifetimebpearned = PlayerPrefs.GetFloat("Lifetimebpearned");

        Values.grenadesown = PlayerPrefs.GetInt("Grenadesown");
        Values.flashgrenadesown = PlayerPrefs.GetInt("Flashgrenadesown");
        Values.smokegrenadesown = PlayerPrefs.GetInt("Smokegrenadesown");

        Values.firstopened21112017 = PlayerPrefs.GetInt("firstopened21112017");

        Values.taplevel = PlayerPrefs.GetInt("taplevel");
        Values.timelevel = PlayerPrefs.GetInt("timelevel");
        Values.afklevel = PlayerPrefs.GetInt("afklevel");

        Values.backgroundmusicvolume = PlayerPrefs.GetFloat("backgroundmusicvolume");

        Values.tapshardsown = PlayerPrefs.GetInt("tapshardsown");
        Values.timeshardsown = PlayerPrefs.GetInt("timeshardsown");
        Values.afkshardsown = PlayerPrefs.GetInt("afkshardsown");

        for (int i = 0; i < Values.skinsown.Length; i++)
        {
            Values.skinsown[i] = PlayerPrefs.GetInt("Skinno" + i);
        }
    }

    /// <summary>
    /// Saves skins, values and the TimeMaster date when the handler is destroyed, such as on scene
    /// unload or quit.
    /// </summary>
    void OnDestroy()
    {
        Saveskins();
        Savevalues();
        TimeMaster.instance.SaveDate();
    }
}
