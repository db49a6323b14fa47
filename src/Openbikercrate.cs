/*
 * Opens one biker crate when at least one is owned, with no key needed. A random roll from 0 to
 * 9999 is mapped through fixed bands to a skin index local to this crate. getSkin shows the loot
 * popup and credits the skin. Local indexes pick names and sprites from this component's arrays
 * and are shifted by 92 into the shared price, rarity and ownership arrays. After the roll, the
 * inventory total is recomputed, the crate count is lowered and everything is saved.
 */
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine;

public class Openbikercrate : MonoBehaviour {

    /// <summary>
    /// Indexed by local skin index, from 0 to 25.
    /// </summary>
    public Sprite[] bikercrateskins;
    public GameObject cratelootprefab;
    /// <summary>
    /// Holds 26 names, one for each local index from 0 to 25.
    /// </summary>
    public string[] lootedskinname = new string[26];

    public Sprite rarity_red, rarity_pink, rarity_purple, rarity_blue, rarity_green, rarity_grey;
    // Use this for initialization
    void Start () {
		
	}


    
    // Update is called once per frame
    void Update () {
		
	}
    public void OpenbikerCrate()
    {
        // With no crate owned, the call does nothing.
        if (Values.Bikercratesown >= 1)
        {
            // Integer Random.Range excludes its maximum, so the roll runs from 0 to 9999 and each
            // band's chance is its width over 10000.
            int rolledcase = UnityEngine.Random.Range(0, 10000);
            Debug.Log("Rolled " + rolledcase);
            #region Bikercrateloot
            // 3 Green = 4.5 $
            if (rolledcase <= 1499)
            {

                // The band 0 to 1499 holds 1500 values, a 15% chance for local skin 24, which is
                // global 116.
                getSkin(24);
            }
            // 3 Green = 4.5 $
            else if (rolledcase >= 1500 && rolledcase <= 2999)
            {

                getSkin(25);
            }
            // 4 Green = 4 $
            else if (rolledcase >= 3000 && rolledcase <= 3999)
            {

                // Bands of 1000 values give a 10% chance each for local skins 20 to 23.
                getSkin(20);
            }
            // 4 Green = 4 $
            else if (rolledcase >= 4000 && rolledcase <= 4999)
            {

                getSkin(21);
            }
            // 4 Green = 4 $
            else if (rolledcase >= 5000 && rolledcase <= 5999)
            {

                getSkin(22);
            }
            // 4 Green = 4 $
            else if (rolledcase >= 6000 && rolledcase <= 6999)
            {

                getSkin(23);
            }
            //2 Purple = 16 $
            else if (rolledcase >= 7000 && rolledcase <= 7499)
            {

                getSkin(18);
            }
            //2 Purple = 16 $
            else if (rolledcase >= 7500 && rolledcase <= 7999)
            {

                getSkin(19);
            }
            // 2 Blue = 10.2$
            else if (rolledcase >= 8000 && rolledcase <= 8449)
            {

                // Bands of 450 values give a 4.5% chance each for local skins 15 to 17.
                getSkin(15);
            }
            // 2 Blue = 10.2$
            else if (rolledcase >= 8450 && rolledcase <= 8899)
            {

                getSkin(16);
            }


            // 2 Blue = 10.2$
            else if (rolledcase >= 8900 && rolledcase <= 9349)
            {

                getSkin(17);
            }

            // 1 Blue = 3$
            else if (rolledcase >= 9350 && rolledcase <= 9599)
            {

                getSkin(14);
            }
            // 1 Pink = 6.4$
            else if (rolledcase >= 9600 && rolledcase <= 9719)
            {

                getSkin(12);
            }
            // 1 Pink = 6.4$
            else if (rolledcase >= 9720 && rolledcase <= 9839)
            {

                getSkin(13);
            }
            // 1 Red = 15$
            else if (rolledcase >= 9840 && rolledcase <= 9879)
            {

                getSkin(10);
            }
            // 1 Red = 15$
            else if (rolledcase >= 9880 && rolledcase <= 9919)
            {

                getSkin(11);
            }
            // 0.5 Red = 30$
            else if (rolledcase >= 9920 && rolledcase <= 9945)
            {

                getSkin(8);
            }
            // 0.5 Red = 30$
            else if (rolledcase >= 9946 && rolledcase <= 9971)
            {
                getSkin(9);
            }
            // 0.08 Red = 85$
            else if (rolledcase >= 9972 && rolledcase <= 9977)
            {

                getSkin(6);
            }
            // 0.08 Red = 85$
            else if (rolledcase >= 9978 && rolledcase <= 9983)
            {

                getSkin(7);
            }
            // 0.05 Red  =120$
            else if (rolledcase >= 9984 && rolledcase <= 9988)
            {

                getSkin(4);
            }
            // 0.05 Red  =120$
            else if (rolledcase >= 9989 && rolledcase <= 9993)
            {

                getSkin(5);
            }
            // 0.03 Red = 200$
            else if (rolledcase >= 9994 && rolledcase <= 9996)
            {

                getSkin(3);
            }

            //0.01 Red 600$
            else if (rolledcase >= 9997 && rolledcase <= 9997)
            {

                getSkin(2);
            }
            //0.01 Red 800$
            else if (rolledcase >= 9998 && rolledcase <= 9998)
            {

                getSkin(1);
            }
            //0.01 Red
            else if (rolledcase >= 9999 && rolledcase <= 10000)
            {

                // Only the roll 9999 reaches here, a 0.01% chance for local skin 0.
                getSkin(0);
            }
            #endregion


            // Runs after getSkin has raised the owned count, so the new skin is part of the total.
            InventoryHandler.checkinventoryvalue();
            Values.Bikercratesown -= 1;
            FarmscreenHandler.Saveskins();
            FarmscreenHandler.Savevalues();
        }
    }
    public void getSkin(int skinindexnumber)
    {
        // Counted here, so each crate opened is expected to make exactly one getSkin call.
        Values.lifetimecratesopened += 1;
        Debug.Log("You got Item number " + skinindexnumber +" !");

        GameObject cratelootprefabinstantiate = Instantiate(cratelootprefab);
        // The popup is placed under the active "Canvas Inventory" object.
        cratelootprefabinstantiate.transform.SetParent(GameObject.Find("Canvas Inventory").transform, false);


        // Child parts are found by their prefab names, and Find returns whichever match it hits
        // first, so these lookups assume only one popup exists.
        GameObject lootedskinnameassign = GameObject.Find("lootedskintxt");
        lootedskinnameassign.GetComponent<Text>().text = lootedskinname[skinindexnumber];

        GameObject lootedskinassign =GameObject.Find("Lootedskin");
        lootedskinassign.GetComponent<Image>().sprite = bikercrateskins[skinindexnumber];
        
        // Unity names instances after the prefab with "(Clone)" appended, which is how the popup
        // root is found to attach its close listener.
        GameObject closebtnassign = GameObject.Find("Cratelootprefab(Clone)");
        closebtnassign.GetComponent<Button>().onClick.AddListener(delegate () { closelootedskin(); });


        // Assign the price to lootedcrate transfer your skinindexnumber to skinsaverageprice number STARTING AT 92 (BikerCrate Interval)!!!!!!
        skinindexnumber = skinindexnumber + 92;

        // After the shift, local 24 reads the global price, rarity and count at 116.
        GameObject.Find("Lootedskinvalue").GetComponent<Text>().text = Values.skinsaverageprice[skinindexnumber].ToString("F2") + " $";
        // Assign rarity to lootedcrate
        GameObject assignraritytext = GameObject.Find("Lootedskinrarity");
        // Uses the same mapping as the inventory: an exact lowercase match, and grey for anything
        // else.
        if (Values.skinrarity[skinindexnumber] == "red")
        {
            assignraritytext.GetComponent<Image>().sprite = rarity_red;
        }
        else if (Values.skinrarity[skinindexnumber] == "pink")
        {
            assignraritytext.GetComponent<Image>().sprite = rarity_pink;
        }
        else if (Values.skinrarity[skinindexnumber] == "purple")
        {
            assignraritytext.GetComponent<Image>().sprite = rarity_purple;
        }
        else if (Values.skinrarity[skinindexnumber] == "blue")
        {
            assignraritytext.GetComponent<Image>().sprite = rarity_blue;
        }
        else if (Values.skinrarity[skinindexnumber] == "green")
        {
            assignraritytext.GetComponent<Image>().sprite = rarity_green;
        }
        else
        {
            assignraritytext.GetComponent<Image>().sprite = rarity_grey;
        }
        // The shared count is raised last, after the popup is filled.
        Values.skinsown[skinindexnumber] += 1;

    }
    public void closelootedskin()
    {
           // Destroys the first popup found by its clone name.
           Destroy(GameObject.Find("Cratelootprefab(Clone)"));
    }
}
