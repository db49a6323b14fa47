/*
 * Opens one desperado crate when at least one crate and one key are owned. A roll from 0 to 9999
 * picks a local skin index through fixed bands. getSkin fills a loot popup and credits the skin.
 * Local indexes select names and sprites from this component's arrays and are shifted by 70 into
 * the shared price, rarity and ownership arrays. A successful open uses up one crate and one key,
 * recomputes the inventory total and saves.
 */
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine;

public class Opendesperadocrate : MonoBehaviour
{

    /// <summary>
    /// Indexed by local skin index, from 0 to 21.
    /// </summary>
    public Sprite[] desperadocrateskins;
    public GameObject cratelootprefab;
    /// <summary>
    /// Holds 22 names, one for each local index from 0 to 21.
    /// </summary>
    public string[] lootedskinname = new string[22];

    public Sprite rarity_red, rarity_pink, rarity_purple, rarity_blue, rarity_green, rarity_grey;
    // Use this for initialization
    void Start()
    {

    }



    // Update is called once per frame
    void Update()
    {

    }
    public void Opendesperado()
    {

        // Only logs; the check below still decides whether anything opens.
        if (Values.thefirstkeyown <= 0)
        {
            Debug.Log("You need a key to open this Crate");
        }

        // Needs both a key and a crate; otherwise nothing is used up.
        if (Values.thefirstkeyown >= 1 && Values.Desperadocratesown >= 1)
        {
            // The roll covers 0 to 9999 because integer Random.Range excludes its maximum, and the
            // bands below cover every value in that range without gaps.
            int rolledcase = UnityEngine.Random.Range(0, 10000);
            Debug.Log("Rolled " + rolledcase);
            #region Desperadolootlogic
            // 8 %  Red ID 16  600$
            if (rolledcase <= 799)
            {
                // The band holds 800 values, an 8% chance, and the next band gives the same chance
                // for local 17.
                getSkin(16);
            }
            // 8 % Red ID 17  700$ 
            else if (rolledcase >= 800 && rolledcase <= 1599)
            {
                getSkin(17);
            }
            // 7.5 % Yellow ID 20  7.8$
            else if (rolledcase >= 1600 && rolledcase <= 2349)
            {
                // Bands of 750 values give 7.5% each; a roll of 2000, for example, gives local 20,
                // which is global 90.
                getSkin(20);
            }
            // 7.5 % Yellow ID 18  16$
            else if (rolledcase >= 2350 && rolledcase <= 3099)
            {
                getSkin(18);
            }
            // 7.5 % Yellow ID 21 2.8$
            else if (rolledcase >= 3100 && rolledcase <= 3849)
            {
                getSkin(21);
            }
            // 7.5 % Yellow ID 19  16$
            else if (rolledcase >= 3850 && rolledcase <= 4599)
            {

                getSkin(19);
            }
            // 7 % Blue ID 14 3$
            else if (rolledcase >= 4600 && rolledcase <= 5299)
            {

                getSkin(14);
            }
            // 7 % Blue ID 15 10.2$
            else if (rolledcase >= 5300 && rolledcase <= 5999)
            {
                getSkin(15);
            }
            // 5 % Pink ID 10 15$
            else if (rolledcase >= 6000 && rolledcase <= 6499)
            {

                getSkin(10);
            }
            // 5 % Pink ID 11 6.4$
            else if (rolledcase >= 6500 && rolledcase <= 6999)
            {

                getSkin(11);
            }
            // 5 % Pink ID 12 6.4$
            else if (rolledcase >= 7000 && rolledcase <= 7499)
            {

                getSkin(12);
            }
            // 5 % Pink ID 13 6.4$
            else if (rolledcase >= 7500 && rolledcase <= 7999)
            {
                getSkin(13);
            }
            // 4.5 % Blue ID 7  85$
            else if (rolledcase >= 8000 && rolledcase <= 8449)
            {
                // Bands of 450 values give a 4.5% chance each for local 7 to 9.
                getSkin(7);
            }
            // 4.5 % Blue ID 8  30$
            else if (rolledcase >= 8450 && rolledcase <= 8899)
            {

                getSkin(8);
            }
            // 4.5 % Blue ID 9  30$
            else if (rolledcase >= 8900 && rolledcase <= 9349)
            {

                getSkin(9);
            }
            // 2.5 % Blue ID 6 120$
            else if (rolledcase >= 9350 && rolledcase <= 9599)
            {

                getSkin(6);
            }
            // 1.3 % Blue ID 4  200$
            else if (rolledcase >= 9600 && rolledcase <= 9729)
            {

                getSkin(4);
            }
            // 1.3 % Blue ID 5  200$
            else if (rolledcase >= 9730 && rolledcase <= 9859)
            {
                getSkin(5);
            }
            // 0.6 % Blue ID 3 500$
            else if (rolledcase >= 9860 && rolledcase <= 9919)
            {
                getSkin(3);
            }
            // 0.32 % Blue ID 2 300$
            else if (rolledcase >= 9920 && rolledcase <= 9951)
            {
                getSkin(2);
            }
            // 0.32 ID 1 600$
            else if (rolledcase >= 9952 && rolledcase <= 9983)
            {
                getSkin(1);
            }
            //0.16 % ID 0 650$
            else if (rolledcase >= 9984 && rolledcase <= 9999)
            {
                // The band holds 16 values, a 0.16% chance for local 0.
                getSkin(0);
            }
            #endregion

            // Called after getSkin, so the new skin is counted.
            InventoryHandler.checkinventoryvalue();
            Values.Desperadocratesown -= 1;
            // The key is taken together with the crate, and only when something was opened.
            Values.thefirstkeyown -= 1;
            FarmscreenHandler.Saveskins();
            FarmscreenHandler.Savevalues();
        }
    }
    public void getSkin(int skinindexnumber)
    {
        // Counted here, one for each getSkin call.
        Values.lifetimecratesopened += 1;
        Debug.Log("You got Item number " + skinindexnumber + " !");

        GameObject cratelootprefabinstantiate = Instantiate(cratelootprefab);
        cratelootprefabinstantiate.transform.SetParent(GameObject.Find("Canvas Inventory").transform, false);


        GameObject lootedskinnameassign = GameObject.Find("lootedskintxt");
        lootedskinnameassign.GetComponent<Text>().text = lootedskinname[skinindexnumber];

        GameObject lootedskinassign = GameObject.Find("Lootedskin");
        lootedskinassign.GetComponent<Image>().sprite = desperadocrateskins[skinindexnumber];

        // Finds the popup root by Unity's "(Clone)" suffix; if more than one popup is open, any of
        // them may match.
        GameObject closebtnassign = GameObject.Find("Cratelootprefab(Clone)");
        closebtnassign.GetComponent<Button>().onClick.AddListener(delegate () { closelootedskin(); });


        // Assign the price to lootedcrate transfer your skinindexnumber to skinsaverageprice number STARTING AT 70 (Desperadocrate Interval)!!!!!!
        skinindexnumber = skinindexnumber + 70;

        // With an offset of 70, local indexes 0 to 21 map to global indexes 70 to 91.
        GameObject.Find("Lootedskinvalue").GetComponent<Text>().text = Values.skinsaverageprice[skinindexnumber].ToString("F2") + " $";
        // Assign rarity to lootedcrate
        GameObject assignraritytext = GameObject.Find("Lootedskinrarity");
        // Rarity needs an exact lowercase match; anything else shows grey.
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
        // Raises the shared count at the global index.
        Values.skinsown[skinindexnumber] += 1;

    }
    public void closelootedskin()
    {
        // Destroys a popup found by its clone name.
        Destroy(GameObject.Find("Cratelootprefab(Clone)"));
    }
}
