/*
 * Opens one crate when the player holds both a key and a crate. A roll picks one of eighteen skins
 * by range, and getSkin shows that skin on a panel spawned under the inventory canvas and counts
 * it in Values. The caller then spends the key and the crate and saves. The crate-local index
 * picks the sprite and the name, and it is also used unchanged as the index into the shared price,
 * rarity and ownership arrays. Clicking the panel calls closelootedskin, which destroys it.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpengamescomCrate : MonoBehaviour
{
    // Start is called before the first frame update


    //0 School skirt
    //1 Hotpants Camo
    //2 Mini-skirt Black
    //3 Sneakers White
    //4 Tracksuit Top?
    //5 Camo Cap
    //6 Tracksuit Yellow
    //7 Mandarin Jacket Black
    //8 School Jacket
    //9 Tracksuit Pants Yellow
    //10 School Shirt with Necktie
    //11 Orange Shirt
    //12 School Shirt?
    //13 Bloody Sneakers
    //14 Velcro Trainers
    //15 Tracksuit Pants
    //16 School Pants
    //17 Slacks Black
    public Sprite[] gamescomcrateskins;
    /// <summary>
    /// Spawned once per opened crate. getSkin looks up its parts by name after spawning, so it must
    /// contain objects named lootedskintxt, Lootedskin, Lootedskinvalue and Lootedskinrarity.
    /// </summary>
    public GameObject cratelootprefab;
    /// <summary>
    /// Badge sprites are chosen by the rarity string of the won skin.
    /// </summary>
    public Sprite rarity_red;
    public Sprite rarity_pink;
    public Sprite rarity_purple;
    public Sprite rarity_blue;
    public Sprite rarity_green;
    public Sprite rarity_grey;

    //Crate indexes 0 - 17
    public string[] lootedskinname = new string[] { "School Skirt", "Camo Hotpants", "Pleated Mini-skirt (Black)", "Sneakers (White)", "Tracksuit Top", "Camo Cap", "Tracksuit Top (Yellow)", "Mandarin Jacket (Black)", "School Jacket", "Tracksuit Pants (Yellow)", "School Shirt with Necktie", "Orange Shirt", "School Shirt", "Bloody Sneakers", "Velcro Trainers", "Tracksuit Pants", "School Pants", "Slacks (Black)" };


    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Opengamescomcrate()
    {
        // This branch only logs. The check below also requires a key, so nothing else happens
        // without one.
        if (Values.thefirstkeyown <= 0)
        {
            Debug.Log("You need a key to open this Crate");
        }

        if (Values.thefirstkeyown >= 1 && Values.Gamescomcratesown >= 1)
        {
            // Unity's integer Random.Range excludes its upper bound, so the roll runs from 0 to
            // 10999. The ranges below are contiguous and do not overlap, so each roll calls
            // getSkin exactly once. For example, 3000 falls in 2901 to 3800 and awards index 10.
            int rolledcase = UnityEngine.Random.Range(0, 11000);
            Debug.Log("Rolled " + rolledcase);
            if (rolledcase <= 40) //0,37%
            {
                getSkin(0);

            }
            if (rolledcase >= 41 && rolledcase <= 200) //1,5%
            {
                getSkin(1);

            }
            if (rolledcase >= 201 && rolledcase <= 300) //0,9%
            {
                getSkin(2);

            }
            if (rolledcase >= 301 && rolledcase <= 550) //2,25
            {
                getSkin(3);

            }
            if (rolledcase >= 551 && rolledcase <= 800) //2,25
            {
                getSkin(4);

            }
            if (rolledcase >= 801 && rolledcase <= 1100) //2,7%
            {
                getSkin(5);

            }
            if (rolledcase >= 1101 && rolledcase <= 1500) //3,6%
            {
                getSkin(6);

            }
            if (rolledcase >= 1501 && rolledcase <= 1950) //4%
            {
                getSkin(7);

            }
            if (rolledcase >= 1951 && rolledcase <= 2450) //4,5%
            {
                getSkin(8);

            }
            if (rolledcase >= 2451 && rolledcase <= 2900) //4%
            {
                getSkin(9);

            }
            if (rolledcase >= 2901 && rolledcase <= 3800) //8,1%
            {
                getSkin(10);

            }
            if (rolledcase >= 3801 && rolledcase <= 4700) //8,1%
            {
                getSkin(11);
            }
            if (rolledcase >= 4701 && rolledcase <= 5600) //8,1%
            {
                getSkin(12);

            }
            if (rolledcase >= 5601 && rolledcase <= 6500) //8,1%
            {
                getSkin(13);

            }
            if (rolledcase >= 6501 && rolledcase <= 7400) //8,1%
            {
                getSkin(14);

            }
            if (rolledcase >= 7401 && rolledcase <= 8300) //8,1%
            {
                getSkin(15);

            }
            if (rolledcase >= 8301 && rolledcase <= 9200) //8,1%
            {
                getSkin(16);

            }
            if (rolledcase >= 9201 && rolledcase <= 11000) //16,4%
            {
                getSkin(17);

            }

            // Runs after getSkin, so it sees the new skin already counted.
            InventoryHandler.checkinventoryvalue();
            // Key and crate are spent only inside this branch. Both saves come last, so the stored
            // data includes the new skin and the lowered counts.
            Values.Gamescomcratesown--;
            Values.thefirstkeyown--;
            FarmscreenHandler.Saveskins();
            FarmscreenHandler.Savevalues();

        }

    }

    /// <summary>
    /// skinindexnumber must lie in 0 to 17, because it indexes the name and sprite arrays and the
    /// shared Values arrays with no offset. Each call adds one to lifetimecratesopened, and there
    /// is one call per opened crate.
    /// </summary>
    public void getSkin(int skinindexnumber)
    {
        Values.lifetimecratesopened++;
        Debug.Log("You got Item number " + skinindexnumber + " !");
        GameObject lootobj = Instantiate(cratelootprefab);
        // Passing false keeps the prefab's local layout under the canvas instead of its world
        // position.
        lootobj.transform.SetParent(GameObject.Find("Canvas Inventory").transform, false);
        GameObject lootedskintxt = GameObject.Find("lootedskintxt");
        // GameObject.Find searches active objects by name across the whole scene.
        lootedskintxt.GetComponent<Text>().text = lootedskinname[skinindexnumber];
        GameObject lootedskinimg = GameObject.Find("Lootedskin");
        lootedskinimg.GetComponent<Image>().sprite = gamescomcrateskins[skinindexnumber];
        GameObject Lootpanelbutton = GameObject.Find("Cratelootprefab(Clone)");
        // Each spawned panel gets its own listener, so clicking its Button closes it.
        Lootpanelbutton.GetComponent<Button>().onClick.AddListener(() => { closelootedskin(); });
        GameObject lootedskinvalue = GameObject.Find("Lootedskinvalue");
        // F2 gives two decimals, so a price of 3.5 shows as "3.50 $".
        lootedskinvalue.GetComponent<Text>().text = Values.skinsaverageprice[skinindexnumber].ToString("F2") + " $";
        GameObject lootedskinrarity = GameObject.Find("Lootedskinrarity");

        // The comparison is exact and case-sensitive. Any other string falls through to grey.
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

        Values.skinsown[skinindexnumber]++;
    }

    public void closelootedskin()
    {
        // Unity names an instantiated copy after its source with "(Clone)" appended, and that is
        // the name looked up here to remove the loot panel.
        Destroy(GameObject.Find("Cratelootprefab(Clone)"));
    }
}
