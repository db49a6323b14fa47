/*
 * Handles taps on the farm: each call to clicked counts the tap, adds BP for the current tap
 * level, rolls a rare shard drop that shows a short image, and saves through
 * FarmscreenHandler.Savevalues.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Farmscript : MonoBehaviour {

    public Sprite tapimg;
    public Sprite timeimg;
    public Sprite afkimg;

    public GameObject weapondropprefab;

    public GameObject notificationprefab;

    public GameObject scopeprefab;

    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {		
	}

    public void clicked()
    {
        Values.lifetimeclicked++;
        // Tap level 0 pays a fixed 0.6 BP and levels 1 to 3 pay tapupgrade[level]; any other level
        // pays nothing but still counts the tap.
        if(Values.taplevel==0)
        {
            Values.BP = Values.BP + 0.6f;
            Values.lifetimebpearned = Values.lifetimebpearned + 0.6f;
        }

        if (Values.taplevel == 1)
        {
            Values.BP = Values.BP + Values.tapupgrade[1];
            Values.lifetimebpearned = Values.lifetimebpearned + Values.tapupgrade[1];
        }

        if (Values.taplevel == 2)
        {
            Values.BP = Values.BP + Values.tapupgrade[2];
            Values.lifetimebpearned = Values.lifetimebpearned + Values.tapupgrade[2];
        }

        if (Values.taplevel == 3)
        {
            Values.BP = Values.BP + Values.tapupgrade[3];
            Values.lifetimebpearned = Values.lifetimebpearned + Values.tapupgrade[3];
        }

        // The roll runs from 0 to 9999 with disjoint windows, so one tap yields at most one shard:
        // 8 values give a tap shard (0.08%), 5 a time shard (0.05%) and 3 an AFK shard (0.03%).
        int farmchanceroll = Random.Range(0, 10000);
        if(farmchanceroll >=0&&farmchanceroll<8)
        {
            Values.tapshardsown = Values.tapshardsown + 1;
            StartCoroutine(Adloot(tapimg));
        }

        if (farmchanceroll >= 2500 && farmchanceroll < 2505)
        {
            Values.timeshardsown = Values.timeshardsown + 1;
            StartCoroutine(Adloot(timeimg));
        }

        if (farmchanceroll >= 6250 && farmchanceroll < 6253)
        {
            Values.afkshardsown = Values.afkshardsown + 1;
            StartCoroutine(Adloot(afkimg));
        }

        // Saves after every tap so counts and shards persist without waiting for OnDestroy.
        FarmscreenHandler.Savevalues();
    }

    /// <summary>
    /// Shows the shard image on the farm screen for 2.4 seconds and then destroys it; each drop
    /// gets its own instance, so overlapping drops each clean up their own image.
    /// </summary>
    public IEnumerator Adloot(Sprite lootsprite)
    {
        var toinst = Instantiate(weapondropprefab);
        toinst.GetComponent<Image>().sprite = lootsprite;
        toinst.transform.SetParent(GameObject.Find("Farm Screen").transform, false);
        yield return new WaitForSeconds(2.4f);
        Destroy(toinst);
    }

    IEnumerator createnotification(string message)
    {
        if (GameObject.Find("AFKIncomeanouncement") || GameObject.Find("Notificationwindow"))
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
}
