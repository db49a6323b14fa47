/*
 * Builds and refreshes the inventory screen from the shared static Values store. Each frame,
 * Update shows the bank, key and crate counts. It also builds a slot from a prefab for every owned
 * skin index that has no slot yet, and enables each crate button only while that crate count is
 * positive. Clicking a slot opens a sell panel whose button pays the skin's average price and
 * removes the slot once none are left. checkinventoryvalue is static so the crate openers can
 * recompute the shown total after adding skins, and all slot parts are located purely by object
 * name.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.UI;

public class InventoryHandler : MonoBehaviour {
    /// <summary>
    /// Chosen by a skin's rarity string; any string other than the five named colours falls back to
    /// grey.
    /// </summary>
    public Sprite rarity_red, rarity_pink, rarity_purple, rarity_blue, rarity_green,rarity_grey;
    public Text dollarown, Bikercratesowntxt, desperadocrateowntxt, gamescomcrateowntxt, wanderercrateowntxt, survivorcrateowntxt;
    /// <summary>
    /// Two labels that both show the same key count and are kept in step in Update.
    /// </summary>
    public Text[] thefirstkeyowntxt = new Text[2];

    public GameObject sellbtn;

    /// <summary>
    /// Static running total of owned skins' worth, shared by every instance and reset to zero at
    /// the start of each checkinventoryvalue pass.
    /// </summary>
    private static float inventoryvalue;
  
    public GameObject inventoryskinbuttonprefab;
    /// <summary>
    /// Indexed by the global skin index, so it needs at least as many sprites as the highest owned
    /// index plus one.
    /// </summary>
    public Sprite[] gamescomcrateskins;
    // Use this for initialization
    void Start () {
        // Sets the value text once on load; afterwards it changes only when checkinventoryvalue is
        // called again.
        checkinventoryvalue();
	}
    /// <summary>
    /// Costs 2.5: a bank of 3.00 becomes 0.50 and gains one key, while a bank of 2.40 leaves
    /// everything unchanged and saves nothing.
    /// </summary>
    public void buyKey()
    {
        if(Values.Dollar >= 2.5f)
        {
            Values.Dollar -= 2.5f;
            Values.thefirstkeyown++;
            FarmscreenHandler.Savevalues();
        }
        else
        {
            // Not enough money
            return;
        }

    }
    public void sellinfo(int id)
    {
        Debug.Log(id);

        // The panel is parented to the slot looked up by its renamed name, so this relies on
        // Update having already named the slot "Inventoryslot id".
        GameObject sellbtninstantiate = Instantiate(sellbtn);
        sellbtninstantiate.transform.SetParent(GameObject.Find("Inventoryslot " + id).transform, false);
        

        // Clicking the panel itself destroys it again by its name.
        sellbtninstantiate.GetComponent<Button>().onClick.AddListener(delegate () { closesellbtn(id); });

        sellbtninstantiate.name = "Sellpanel " + id;

        // The panel's child starts as "Sell"; renaming it before wiring the listener means a later
        // Find("Sell") reaches only a newer, unbound button.
        GameObject.Find("Sell").name = "Sell " + id;
        GameObject.Find("Sell "+id).GetComponent<Button>().onClick.AddListener(delegate() 
        {
            sellskin(id);
        });
     
    }
    /// <summary>
    /// Destroys the first active object carrying that panel name.
    /// </summary>
    public void closesellbtn(int id)
    {
             Destroy(GameObject.Find("Sellpanel "+id));
    }
    /// <summary>
    /// Pays the average price and lowers the count; with price 6.4 and two owned, the bank gains
    /// 6.40 and the slot stays, and a second sale brings the count to zero and destroys the slot.
    /// </summary>
    public void sellskin(int id)
    {

        Values.Dollar += Values.skinsaverageprice[id];
        Values.lifetimedollarearned += Values.skinsaverageprice[id];
        Values.skinsown[id]--;
        FarmscreenHandler.Saveskins();
        FarmscreenHandler.Savevalues();
        checkinventoryvalue();
        Debug.Log("you clicked skin number " + id);
        // Removing the slot at zero keeps it gone, since Update only builds slots for counts of
        // one or more.
        if(Values.skinsown[id] <= 0)
        {
            deleteskin(id);
        }
        else
        {
            // Do nothing
            return;
        }
        
    }
    public void deleteskin(int btnid)
    {
        // Destroying the slot also removes its "Skinbutton i" child, which is the name Update
        // checks for.
        Destroy(GameObject.Find("Inventoryslot " + btnid));
    }
	// Update is called once per frame
	void Update () {
        // "F2" rounds to two decimals, so 12.345 shows as "Bank : 12.35 $".
        dollarown.text = "Bank : " + Values.Dollar.ToString("F2") + " $";

        thefirstkeyowntxt[0].text = Values.thefirstkeyown + "x";
        thefirstkeyowntxt[1].text = Values.thefirstkeyown + "x";

        Bikercratesowntxt.text = Values.Bikercratesown + "x";
        desperadocrateowntxt.text = Values.Desperadocratesown + "x";
        gamescomcrateowntxt.text = Values.Gamescomcratesown + "x";
        wanderercrateowntxt.text = Values.wanderercratesown + "x";
        survivorcrateowntxt.text = Values.survivorcratesown + "x";
        // Walks every global skin index each frame.
        for(int i = 0;i <= Values.skinsown.Length - 1; i++)
        {
            // Checking if you got the skin
            if (Values.skinsown[i] >= 1)
            {
                // Checking if the skin already added, if not then add, otherwise just update the infotext
                if(GameObject.Find("Skinbutton " + i) == false)
                {
                    // Find matches only active objects and a missing Unity object converts to
                    // false, so a slot is built whenever no "Skinbutton i" is found.
                    GameObject inventoryskinbuttonprefabinstantiate = Instantiate(inventoryskinbuttonprefab);
                    inventoryskinbuttonprefabinstantiate.transform.SetParent(GameObject.Find("Buttonholder").transform, false);
                    inventoryskinbuttonprefabinstantiate.name = "Inventoryslot " + i;

                    // Sellbuttonprefab
                    int id = i;
                    // id is a fresh local on each pass, so each listener keeps its own index
                    // instead of the shared loop variable's final value.
                    inventoryskinbuttonprefabinstantiate.AddComponent<Button>().onClick.AddListener(delegate (){ sellinfo(id);});

                    // Skinbutton
                    GameObject skinbuttonassign = GameObject.Find("Skinbutton");
                    // Each child is found by its default prefab name and renamed at once with the
                    // index; this leaves the next new instance as the only holder of the default
                    // name.
                    skinbuttonassign.name = "Skinbutton " + i;
                    skinbuttonassign.GetComponent<Image>().sprite = gamescomcrateskins[i];

                    // Skinamount
                    GameObject skinamountassign = GameObject.Find("skinamounttxt");
                    skinamountassign.name = "Skinamount " + i;
                    // Looking up again by the new name returns the same object.
                    skinamountassign = GameObject.Find("Skinamount " + i);
                    skinamountassign.GetComponent<Text>().text = Values.skinsown[i] + "x";

                    // Skinname
                    GameObject skinnameassign = GameObject.Find("Itemname");
                    skinnameassign.name = "Skinname " + i;
                    skinnameassign.GetComponent<Text>().text = Values.skinnames[i];

                    // Skinvaluetxt
                    GameObject skinvaluetxt = GameObject.Find("skinvaluetext");
                    // The price is not formatted, so 6.4 appears as "6.4$".
                    skinvaluetxt.GetComponent<Text>().text = Values.skinsaverageprice[i] + "$";
                    skinvaluetxt.name = "skinvaluetext " + i;

                    //Raritytxt
                    GameObject skinrarityassign = GameObject.Find("Rarity");
                    skinrarityassign.name = "Rarity " + i;

                    // Rarity is matched as an exact lowercase string.
                    if (Values.skinrarity[i] == "red")
                    {
                        skinrarityassign.GetComponent<Image>().sprite = rarity_red;
                    }
                    else if (Values.skinrarity[i] == "pink")
                    {
                        skinrarityassign.GetComponent<Image>().sprite = rarity_pink;
                    }
                    else if (Values.skinrarity[i] == "purple")
                    {
                        skinrarityassign.GetComponent<Image>().sprite = rarity_purple;
                    }
                    else if (Values.skinrarity[i] == "blue")
                    {
                        skinrarityassign.GetComponent<Image>().sprite = rarity_blue;
                    }
                    else if (Values.skinrarity[i] == "green")
                    {
                        skinrarityassign.GetComponent<Image>().sprite = rarity_green;
                    }
                    else
                    {
                        skinrarityassign.GetComponent<Image>().sprite = rarity_grey;
                    }
                    // Calculate inventorry value based on how many skins you got and the value of it
                    inventoryvalue += (Values.skinsaverageprice[i] * Values.skinsown[i]);

                }
                else
                {
                    // Update the number of how many skins you have
                    GameObject skinamountassign = GameObject.Find("Skinamount " + i);
                    // Existing slots only get their count refreshed; the name, price and rarity
                    // set at creation stay as they were.
                    skinamountassign.GetComponent<Text>().text = Values.skinsown[i] + "x";
                }
                
            }
            
        }

        // Disables/Enables buttons for skins, checks if you even bought a key and the cratess
        if (Values.Gamescomcratesown <= 0)
        {
            // With no crates of this kind the button is disabled and the key icon is dimmed to
            // alpha 100 of 255; the desperado block does the same, while the last three blocks
            // only toggle their buttons.
            GameObject.Find("Gamescom Crate").GetComponent<Button>().interactable = false;
            GameObject.Find("ThefirstKeyimg").GetComponent<Image>().color = new Color32(255, 255, 255, 100);
        }
        else
        {
            GameObject.Find("Gamescom Crate").GetComponent<Button>().interactable = true;
            GameObject.Find("ThefirstKeyimg").GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }
        if (Values.Desperadocratesown <= 0)
        {
            GameObject.Find("Desperado Crate").GetComponent<Button>().interactable = false;
            GameObject.Find("ThefirstKeyimgdesperado").GetComponent<Image>().color = new Color32(255, 255, 255, 100);
        }
        else
        {
            GameObject.Find("Desperado Crate").GetComponent<Button>().interactable = true;
            GameObject.Find("ThefirstKeyimgdesperado").GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }
        if (Values.wanderercratesown <= 0)
        {
            GameObject.Find("Wanderer Crate").GetComponent<Button>().interactable = false;
        }
        else
        {
            GameObject.Find("Wanderer Crate").GetComponent<Button>().interactable = true;
        }
        if (Values.survivorcratesown <= 0)
        {
            GameObject.Find("Survivor Crate").GetComponent<Button>().interactable = false;
        }
        else
        {
            GameObject.Find("Survivor Crate").GetComponent<Button>().interactable = true;
        }
        if(Values.Bikercratesown <= 0)
        {
            GameObject.Find("Biker Crate").GetComponent<Button>().interactable = false;
        }
        else
        {
            GameObject.Find("Biker Crate").GetComponent<Button>().interactable = true;
        }
    }
    /// <summary>
    /// With counts [2,0,1] and prices [1.5,9,4], the total is 2*1.5 + 1*4 = 7 and is shown as
    /// "Value : 7.00$".
    /// </summary>
    public static void checkinventoryvalue()
    {
        inventoryvalue = 0;
        // Check if skin is owned by you, and if it is then multiply the skinprice with how many skins you own and add it to inventoryvalue
      for(int i = 0; i <= Values.skinsown.Length -1; i++)
        {
            if (Values.skinsown[i] >= 1)
            {
                inventoryvalue += (Values.skinsown[i] * Values.skinsaverageprice[i]);
            }
        }
        
      // Assign text to Invventory value
      GameObject inventoryvaluetxt = GameObject.Find("Inventory Value");
      // Requires an active object named "Inventory Value" in the scene.
      inventoryvaluetxt.GetComponent<Text>().text = "Value : " + inventoryvalue.ToString("F2") + "$";
    }
    public void closeInventory()
    {
        // Switches between the two static canvases held by the farm screen handler.
        FarmscreenHandler.Maincanvas.SetActive(true);
        FarmscreenHandler.Inventorycanvas.SetActive(false);
    }
    public void saveeveryxxseconds()
    {
        // Copies the shared counters into a serializable data object and writes it to savegame.bin
        // under the persistent data path.
        BinaryFormatter bf = new BinaryFormatter();
        
        Input_data_values data = new Input_data_values();
    
        data.bp_data = Values.BP;
        data.dollar_data = Values.Dollar;
        data.inventoryvalue_data = Values.Inventoryvalue;
        data.gamescomcrateown_data = Values.Gamescomcratesown;
        data.gamescomkeyown_data = Values.thefirstkeyown;
        data.survivorcrateown_data = Values.survivorcratesown;
        data.wanderercrateown_data = Values.wanderercratesown;
        data.tapshardsown_data = Values.tapshardsown;
        data.taplevel_data = Values.taplevel;
        data.timeshardsown_data = Values.timeshardsown;
        data.timelevel_data = Values.timelevel;
        data.afkshardsown_data = Values.afkshardsown;
        data.afklevel_data = Values.afklevel;
        data.grenadesown_data = Values.grenadesown;
        data.flashgrenadesown_data = Values.flashgrenadesown;
        data.smokegrenadesown_data = Values.smokegrenadesown;
        data.firstopened21112017_data = Values.firstopened21112017;
        data.lifetimeclicked_data = Values.lifetimeclicked;
        data.lifetimecratesopened_data = Values.lifetimecratesopened;
        data.crateno_data = Values.crateno;
        data.lifetimedollarearned_data = Values.lifetimedollarearned;
        data.lifetimebpearned_data = Values.lifetimebpearned;
       
   
        // The target array must be at least as long as Values.skinsown, or the copy throws
        // IndexOutOfRangeException.
        for (int i = 0; i < Values.skinsown.Length; i++)
        {
            data.skinsown_data[i] = Values.skinsown[i];
        }
        Debug.Log("Game saved!");
        // File.Create truncates any earlier save, and Close releases the file after serialization.
        FileStream file = File.Create(Application.persistentDataPath + "/savegame.bin");
        bf.Serialize(file, data);
        file.Close();
    }
}
