/*
 * Opens one wanderer crate, spending only a crate and needing no key. A roll from 0 to 9999 picks
 * one of twenty-six crate-local indexes through contiguous ranges. getSkin shows the result on a
 * panel spawned under the inventory canvas and records it. The local index selects the sprite and
 * the name. getSkin then adds 18 before reading price and rarity and before counting ownership, so
 * this crate maps to shared indexes 18 to 43. After the award, the inventory value is refreshed,
 * the crate count drops and both saves run. A click on the spawned panel destroys it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Openwanderercrate : MonoBehaviour
{
    // Start is called before the first frame update

    public Sprite[] wanderercrateskins;
    /// <summary>
    /// Loot panel prefab spawned per opening. getSkin locates lootedskintxt, Lootedskin,
    /// Lootedskinvalue and Lootedskinrarity inside it by name.
    /// </summary>
    public GameObject cratelootprefab;
    /// <summary>
    /// Badge sprites are chosen by the shared rarity string of the won skin.
    /// </summary>
    public Sprite rarity_red;
    public Sprite rarity_pink;
    public Sprite rarity_purple;
    public Sprite rarity_blue;
    public Sprite rarity_green;
    public Sprite rarity_grey;

    //Crate indexes 0-25
    public string[] lootedskinname = new string[] { "Pleated Mini-skirt (Blue)", "Protective Sunglasses", "Hotpants (Blue)", "Mandarin Jacket (Blue)", "School Shirt (Open)", "Ballistic Mask", "School Shoes", "Slacks (Blue)",
    "Padded Jacket (Urban)", "Floral Shirt", "Glasses (Punk)", "Boots (Punk)", "Blue Hi-top Trainers", "Gas Mask", "Bloody Combat Pants", "Cargo Pants (Khaki)", "Cargo Pants (Beige)", "Cargo Pants (Blue)", 
    "Dirty Tank-top (White)", "Dirty Tank-top (Grey)", "Long Sleeved T-shirt (Black)", "Long Sleeved T-shirt (Blue)", "Long Sleeved T-shirt (Stripped)", "T-shirt (Red)", "T-shirt (Stripped)", "Working Boots" };


    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OpenwandererCrate()
    {
        // Only the crate count is checked here. With no crate, nothing happens and nothing is
        // logged.
        if (Values.wanderercratesown >= 1)
        {
            // The integer Random.Range excludes its upper bound, so the roll is 0 to 9999. The
            // ranges below leave no gaps or overlaps, so each opening makes exactly one getSkin
            // call. For example, a roll of 100 lands in 41 to 120 and awards local index 1, which
            // is shared index 19.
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
            // From here on the bands grow to 390 to 600 values each, so the higher indexes are the
            // frequent drops.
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

            // Called after getSkin has raised the owned count, so the refreshed value includes the
            // new skin.
            InventoryHandler.checkinventoryvalue();
            // The crate is spent before the saves, so the stored count reflects this opening.
            Values.wanderercratesown--;
            FarmscreenHandler.Saveskins();
            FarmscreenHandler.Savevalues();
        }

    }

    /// <summary>
    /// skinindexnumber arrives as a local index from 0 to 25. It is used directly for
    /// lootedskinname and wanderercrateskins, so both arrays must list skins in the same order.
    /// </summary>
    public void getSkin(int skinindexnumber)
    {
        Values.lifetimecratesopened++;
        Debug.Log("You got Item number " + skinindexnumber + " !");
        GameObject lootobj = Instantiate(cratelootprefab);
        // Passing false keeps the prefab's local layout under the canvas rather than its world
        // position.
        lootobj.transform.SetParent(GameObject.Find("Canvas Inventory").transform, false);
        // GameObject.Find searches active objects by name across the whole scene.
        GameObject lootedskintxt = GameObject.Find("lootedskintxt");
        lootedskintxt.GetComponent<Text>().text = lootedskinname[skinindexnumber];
        GameObject lootedskinimg = GameObject.Find("Lootedskin");
        lootedskinimg.GetComponent<Image>().sprite = wanderercrateskins[skinindexnumber];
        GameObject Lootpanelbutton = GameObject.Find("Cratelootprefab(Clone)");
        // Each spawned panel gets its own listener, so clicking its Button closes that panel.
        Lootpanelbutton.GetComponent<Button>().onClick.AddListener(() => { closelootedskin(); });
        // The offset comes after the name and sprite lookups, which need local indexes, and before
        // the shared lookups. For example, local 0 becomes 18, and local 25 becomes 43, the slot
        // just before the range used from 44.
        skinindexnumber = skinindexnumber + 18; //The wanderer crate items start at index 18 in the shared skin arrays
        GameObject lootedskinvalue = GameObject.Find("Lootedskinvalue");
        // F2 formats to two decimals, for example 0.4 becomes "0.40 $".
        lootedskinvalue.GetComponent<Text>().text = Values.skinsaverageprice[skinindexnumber].ToString("F2") + " $";
        GameObject lootedskinrarity = GameObject.Find("Lootedskinrarity");

        // Exact, case-sensitive matches. Any other rarity string falls through to grey.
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

        // Counts the shared slot, so ownership lines up with the price and rarity read above.
        Values.skinsown[skinindexnumber]++;
    }

    public void closelootedskin()
    {
        // Unity names an instantiated copy after its source with "(Clone)" appended, so this finds
        // and removes the spawned loot panel.
        Destroy(GameObject.Find("Cratelootprefab(Clone)"));
    }
}
