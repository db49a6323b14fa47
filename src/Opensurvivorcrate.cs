/*
 * Opens one survivor crate, with no key needed. A roll from 0 to 9999 is mapped by contiguous
 * ranges to one of twenty-six crate-local indexes. getSkin then shows the result on a panel
 * spawned under the inventory canvas and records it. The local index picks the sprite and the
 * name. getSkin adds 44 to it before reading price and rarity and before adding to ownership, so
 * this crate occupies shared indexes 44 to 69. After the award, the inventory value is refreshed,
 * one crate is spent and both saves run. Clicking the panel destroys it through closelootedskin.
 */
using UnityEngine;
using UnityEngine.UI;

public class Opensurvivorcrate : MonoBehaviour
{
    // Start is called before the first frame update

    public Sprite[] survivorcrateskins;
    /// <summary>
    /// Spawned once per opened crate. It must contain objects named lootedskintxt, Lootedskin,
    /// Lootedskinvalue and Lootedskinrarity, because getSkin finds them by name.
    /// </summary>
    public GameObject cratelootprefab;
    /// <summary>
    /// Badge sprites are picked by matching the shared rarity string of the won skin.
    /// </summary>
    public Sprite rarity_red;
    public Sprite rarity_pink;
    public Sprite rarity_purple;
    public Sprite rarity_blue;
    public Sprite rarity_green;
    public Sprite rarity_grey;

    //Crate indexes 0 - 25
    public string[] lootedskinname = new string[] {"Mini-skirt (Purple)", "Coat", "Coat (Red)", "Woman´s Tuxedo Jacket (Purple)", "Coat (Gray)", "Coat (Camel)", "Slacks (Purple)", "Padded Jacket (Camo)", "checked shirt (red)",
        "checked shirt (white)", "Shirt (White)", "Padded Jacket (Beige)", "Padded Jacket (Khaki)", "matched Grey shirt", "Fingerless Gloves (Tan)", "Fingerless Gloves (Camo)", "Vintage Baseball Hat (Black)", 
        "Beanie", "Grey Boots", "Brown Hi-top Trainers", "Baseball cap", "Vintage Baseball Hat (White)", "Combat Pants (White)", "Combat Pants (Blue)", "Combat Pants (camo)", "Combat Pants (Black)" };


    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OpensurvivorCrate()
    {
        // Only a crate count is checked here. Without a crate, nothing happens and nothing is
        // logged.
        if (Values.survivorcratesown >= 1)
        {
            // The upper bound is exclusive, so the roll runs from 0 to 9999. The ranges below
            // cover it with no gaps or overlaps, so exactly one getSkin call happens. For example,
            // 5000 lands in 4601 to 5200 and awards local index 17, which is shared index 61.
            int rolledcase = UnityEngine.Random.Range(0, 10000);
            Debug.Log("Rolled " + rolledcase);
            if (rolledcase <= 40) //0,4%
            {
                getSkin(0);

            }
            if (rolledcase >= 41 && rolledcase <= 120) //0,8%
            {
                getSkin(1);

            }
            if (rolledcase >= 121 && rolledcase <= 200) //0,8%
            {
                getSkin(2);

            }
            if (rolledcase >= 201 && rolledcase <= 320) //1,2
            {
                getSkin(3);

            }
            if (rolledcase >= 321 && rolledcase <= 450) //1,3%
            {
                getSkin(4);

            }
            if (rolledcase >= 451 && rolledcase <= 570) //1,2%
            {
                getSkin(5);

            }
            if (rolledcase >= 571 && rolledcase <= 730) //1,6%
            {
                getSkin(6);

            }
            if (rolledcase >= 731 && rolledcase <= 890) //1.6%
            {
                getSkin(7);

            }
            if (rolledcase >= 891 && rolledcase <= 1050) //1,6%
            {
                getSkin(8);

            }
            if (rolledcase >= 1051 && rolledcase <= 1210) //1,6&
            {
                getSkin(9);

            }
            // From here on the bands widen to 390 to 600 values each, so higher indexes are the
            // common drops.
            if (rolledcase >= 1211 && rolledcase <= 1600) //3,9%
            {
                getSkin(10);

            }
            if (rolledcase >= 1601 && rolledcase <= 2000) //3,9%
            {
                getSkin(11);
            }
            if (rolledcase >= 2001 && rolledcase <= 2400) //3,9%
            {
                getSkin(12);

            }
            if (rolledcase >= 2401 && rolledcase <= 2800) //3,9%
            {
                getSkin(13);

            }
            if (rolledcase >= 2801 && rolledcase <= 3400) //6%
            {
                getSkin(14);

            }
            if (rolledcase >= 3401 && rolledcase <= 4000) //6%
            {
                getSkin(15);

            }
            if (rolledcase >= 4001 && rolledcase <= 4600) //6%
            {
                getSkin(16);

            }
            if (rolledcase >= 4601 && rolledcase <= 5200) //6%
            {
                getSkin(17);

            }
            if (rolledcase >= 5201 && rolledcase <= 5800) //6%
            {
                getSkin(18);

            }
            if (rolledcase >= 5801 && rolledcase <= 6400) //6%
            {
                getSkin(19);

            }
            if (rolledcase >= 6401 && rolledcase <= 7000) //6%
            {
                getSkin(20);

            }
            if (rolledcase >= 7001 && rolledcase <= 7600) //6%
            {
                getSkin(21);

            }
            if (rolledcase >= 7601 && rolledcase <= 8200) //6%
            {
                getSkin(22);

            }
            if (rolledcase >= 8201 && rolledcase <= 8800) //6%
            {
                getSkin(23);

            }
            if (rolledcase >= 8801 && rolledcase <= 9400) //6%
            {
                getSkin(24);

            }
            if (rolledcase >= 9401 && rolledcase <= 10000) //6%
            {
                getSkin(25);

            }

            // Runs after getSkin has raised the owned count, so the refreshed value includes the
            // new skin.
            InventoryHandler.checkinventoryvalue();
            // Spending the crate before the saves makes the stored count reflect this opening.
            Values.survivorcratesown--;
            FarmscreenHandler.Saveskins();
            FarmscreenHandler.Savevalues();

        }

    }

    /// <summary>
    /// skinindexnumber arrives as a crate-local index from 0 to 25. It is used directly for the
    /// name and the sprite, so survivorcrateskins must list sprites in the same order as
    /// lootedskinname.
    /// </summary>
    public void getSkin(int skinindexnumber)
    {
        Values.lifetimecratesopened++;
        Debug.Log("You got Item number " + skinindexnumber + " !");
        GameObject lootobj = Instantiate(cratelootprefab);
        // Passing false keeps the prefab's local UI layout rather than its world position.
        lootobj.transform.SetParent(GameObject.Find("Canvas Inventory").transform, false);
        // GameObject.Find looks up active objects by name across the scene.
        GameObject lootedskintxt = GameObject.Find("lootedskintxt");
        lootedskintxt.GetComponent<Text>().text = lootedskinname[skinindexnumber];
        GameObject lootedskinimg = GameObject.Find("Lootedskin");
        lootedskinimg.GetComponent<Image>().sprite = survivorcrateskins[skinindexnumber];
        GameObject Lootpanelbutton = GameObject.Find("Cratelootprefab(Clone)");
        // Each spawned panel gets its own listener, so clicking it runs closelootedskin.
        Lootpanelbutton.GetComponent<Button>().onClick.AddListener(() => { closelootedskin(); });
        // The offset must come after the name and sprite lookups, which use local indexes, and
        // before the price, rarity and ownership lookups. For example, local 3 becomes shared 47,
        // and local 25 becomes 69.
        skinindexnumber = skinindexnumber + 44; //The survivor crate items start at index 44 in the shared skin arrays
        GameObject lootedskinvalue = GameObject.Find("Lootedskinvalue");
        // F2 formats to two decimals, for example 12 becomes "12.00 $".
        lootedskinvalue.GetComponent<Text>().text = Values.skinsaverageprice[skinindexnumber].ToString("F2") + " $";
        GameObject lootedskinrarity = GameObject.Find("Lootedskinrarity");

        // Exact string matches. Any value other than the five named colours shows the grey badge.
        if (Values.skinrarity[skinindexnumber] == "red")
        {

            lootedskinrarity.GetComponent<Image>().sprite = rarity_red;

        }
        else if (Values.skinrarity[skinindexnumber] == "pink")
        {

            lootedskinrarity.GetComponent<Image>().sprite = rarity_pink;

        }
        else if (Values.skinrarity[skinindexnumber] == "purple")
        {

            lootedskinrarity.GetComponent<Image>().sprite = rarity_purple;

        }
        else if (Values.skinrarity[skinindexnumber] == "blue")
        {

            lootedskinrarity.GetComponent<Image>().sprite = rarity_blue;

        }
        else if (Values.skinrarity[skinindexnumber] == "green")
        {

            lootedskinrarity.GetComponent<Image>().sprite = rarity_green;

        }
        else
        {
            lootedskinrarity.GetComponent<Image>().sprite = rarity_grey;
        }

        // Increments the shared slot, not the local one, so owned counts line up with the prices
        // used elsewhere.
        Values.skinsown[skinindexnumber]++;
    }

    public void closelootedskin()
    {
        // An instantiated copy gets its source's name with "(Clone)" appended, so this removes the
        // spawned loot panel.
        Destroy(GameObject.Find("Cratelootprefab(Clone)"));
    }
}
