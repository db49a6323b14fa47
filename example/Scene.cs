/*
 * Builds the game's whole object tree in code and hands it to PlayerLoop.Load, which receives
 * Objects as a callback. Objects creates root canvases and their children through the helpers Obj,
 * Label, Img and Btn. It also sets the scripts' public fields to those objects, labels and
 * sprites, and hooks buttons' onClick to handler methods. Any helper given a null parent makes a
 * prefab through PlayerLoop.Prefab instead of a child, and that is how the templates held in
 * script fields are made. Names matter, because the console commands in Program reach objects by
 * exact name.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The main scene, built in code as Unity's scene file would hold it: every object the scripts
/// look up, their fields, prefabs and placeholder sprites, and every button wired to its handler.
/// </summary>
public static class Scene
{
    public static void Build()
    {
        // Objects is passed uncalled; PlayerLoop.Load decides when it runs.
        PlayerLoop.Load(Objects);
    }

    static void Objects()
    {
        // This is the first MonoBehaviour added to PlayerLoop's behaviour list; its Awake sets
        // TimeMaster.instance.
        new GameObject("TimeMaster").AddComponent<TimeMaster>();

        // One placeholder sprite per entry of Values.skinnames, in the same order and named by
        // that entry. The index ranges handed to the crate openers below assume this order.
        Sprite[] items = new Sprite[Values.skinnames.Length];
        for (int i = 0; i < items.Length; i++)
        {
            items[i] = new Sprite(Values.skinnames[i]);
        }
        // Six rarity sprites, from index 0 red down to 5 grey, handed out by colour further below.
        Sprite[] rarities = new Sprite[6];
        string[] rarity = new string[] { "red", "pink", "purple", "blue", "green", "grey" };
        for (int i = 0; i < rarities.Length; i++)
        {
            rarities[i] = new Sprite("Rarity " + rarity[i]);
        }

        // Main screen
        GameObject farm = new GameObject("Farm Screen");
        // Both scripts sit on the root "Farm Screen", and the buttons below are wired straight to
        // their methods.
        FarmscreenHandler farmscreen = farm.AddComponent<FarmscreenHandler>();
        PlayGame playgame = farm.AddComponent<PlayGame>();
        Text news = Label("News", farm, "NEWS: The new Crates are here!");
        news.gameObject.AddComponent<News>();
        // The script gets the label's GameObject, not its Text.
        farmscreen.News = news.gameObject;
        farmscreen.BPtxt = Label("BP Text", farm, "");
        farmscreen.Banktxt = Label("Bank Text", farm, "");
        // This label is kept in no field, so only a lookup by name reaches it.
        Label("AFKIncomeanouncement", farm, "Welcome back!");
        farmscreen.gamescomcrate = new Sprite("Gamescom Crate");
        farmscreen.wanderercrate = new Sprite("Wanderer Crate");
        farmscreen.survivorcrate = new Sprite("Survivor Crate");
        farmscreen.desperadocrate = new Sprite("Desperado Crate");
        farmscreen.bikercrate = new Sprite("Biker Crate");

        // The button is made without a handler because Farmscript lives on the button itself and
        // can only be added once the button exists.
        Button farmbutton = Btn("Farm", farm, null);
        Farmscript farmscript = farmbutton.gameObject.AddComponent<Farmscript>();
        farmbutton.onClick.AddListener(farmscript.clicked);
        farmscript.tapimg = new Sprite("Tap Shard");
        farmscript.timeimg = new Sprite("Time Shard");
        farmscript.afkimg = new Sprite("AFK Shard");
        // Img with a null parent makes a prefab that has an Image and no sprite.
        farmscript.weapondropprefab = Img("Weapondrop", null, null).gameObject;

        // The menu panel is a child of the farm screen, so deactivating "Farm Screen" also takes
        // its buttons out of the hierarchy.
        GameObject menu = Obj("Menue Panel", farm);
        Btn("Shop", menu, farmscreen.openShop);
        Btn("Inventar", menu, farmscreen.openInventory);
        Btn("Settings", menu, farmscreen.openSettings);
        Btn("Help", menu, farmscreen.helpbtn);
        Img("Airdrop", farm, new Sprite("Airdrop"));
        Btn("Playbtn", farm, playgame.Playbtn);

        // A prefab holding both a Button and a Text, with the help sentence as its text.
        Button help = Btn("Helptext", null, null);
        help.gameObject.AddComponent<Text>().text = "Tap to farm BP. Buy crates, keys, grenades and upgrades in the shop, open crates in the inventory and sell the items. Play a round to earn more BP.";
        farmscreen.helptextprefab = help.gameObject;
        farmscreen.addropprefab = Img("addrop", null, null).gameObject;
        farmscreen.adbuttonprefab = Btn("Ad Button", null, null).gameObject;
        // One Notification prefab, with an Incometxt label inside, is shared by the main screen
        // script and the farm button script.
        GameObject notification = Prefab("Notification");
        Label("Incometxt", notification, "");
        farmscreen.notificationprefab = notification;
        farmscript.notificationprefab = notification;

        // Round prefabs
        GameObject exit = Prefab("Exit");
        // Btn gets no handler for these prefab buttons, so they do nothing unless a listener is
        // added to them later.
        Btn("Exitbtn", exit, null);
        playgame.exitbtn = exit;
        GameObject grenades = Prefab("Gameobjects Panel 1");
        Btn("usegrenade", grenades, null);
        Btn("useflashgrenade", grenades, null);
        Btn("usemokegrenade", grenades, null);
        playgame.Gameobjectspanel = grenades;
        GameObject gamestart = Prefab("Gamestart Panel");
        Label("Enemyslefttext", gamestart, "");
        Label("Enemyskilledtext", gamestart, "");
        Label("PlayerHPtext", gamestart, "");
        playgame.Gamestartprefab = gamestart;
        // A Label with a null parent is itself a prefab; the field keeps its GameObject.
        playgame.startcountdown = Label("Startcountdown", null, "").gameObject;
        Button enemybutton = Btn("Enemy Btn", null, null);
        // The tag lets FindGameObjectsWithTag("Enemy") list active objects copied from this
        // prefab.
        enemybutton.gameObject.tag = "Enemy";
        Enemy enemy = enemybutton.gameObject.AddComponent<Enemy>();
        // The listener points at this prefab's own Enemy. Object.Instantiate remaps listeners that
        // point into the original, so each copy's button calls its own Enemy.
        enemybutton.onClick.AddListener(enemy.enemygetsattacked);
        // The HP and seconds labels are children of the enemy button, so they are copied along
        // with it.
        enemy.hplefttxt = Label("Enemy HP", enemybutton.gameObject, "").gameObject;
        enemy.secondslefttxt = Label("Enemy Seconds", enemybutton.gameObject, "").gameObject;
        playgame.enemyprefab = enemybutton.gameObject;
        // The result prefab holds Rank, Kills and BP labels and a BacktoGame button with no
        // handler.
        GameObject result = Prefab("Gameresult");
        Label("Rank", result, "");
        Label("Kills", result, "");
        Label("BP", result, "");
        Btn("BacktoGame", result, null);
        playgame.Gameresultprefab = result;

        // Shop
        GameObject shopcanvas = new GameObject("Canvas Shop");
        ShopHandler shop = shopcanvas.AddComponent<ShopHandler>();
        shop.BPowntxt = Label("Shop BP", shopcanvas, "");
        // This label is set in no field; the other shop texts go into ShopHandler fields and start
        // empty.
        Label("Randomcrate", shopcanvas, "");
        shop.Randomcratecosttxt = Label("Randomcratecost", shopcanvas, "");
        shop.Grenadecosttxt = Label("Grenadecost", shopcanvas, "");
        shop.Flashgrenadecosttxt = Label("Flashgrenadecost", shopcanvas, "");
        shop.Smokegrenadecosttxt = Label("Smokegrenadecost", shopcanvas, "");
        shop.grenadesshow = Label("Grenades", shopcanvas, "");
        shop.flashgrenadesshow = Label("Flashgrenades", shopcanvas, "");
        shop.smokegrenadesshow = Label("Smokegrenades", shopcanvas, "");
        shop.tapupgradelevel = Label("Tapupgradelevel", shopcanvas, "");
        shop.tapshardsown = Label("Tapshards", shopcanvas, "");
        shop.timeupgradelevel = Label("Timeupgradelevel", shopcanvas, "");
        shop.timeshardsown = Label("Timeshards", shopcanvas, "");
        shop.afkupgradelevel = Label("AFKupgradelevel", shopcanvas, "");
        shop.afkshardsown = Label("AFKshards", shopcanvas, "");
        // Each shop button calls one ShopHandler method. These button names are what click takes
        // on the console, spaces included, e.g. "click Buy Grenade".
        Btn("Buy Gamescom Crate", shopcanvas, shop.buygamescomCrate);
        Btn("Buy Gamescom Key", shopcanvas, shop.buygamescomCratekey);
        Btn("Buy Random Crate", shopcanvas, shop.buyrandomcrate);
        Btn("Buy Grenade", shopcanvas, shop.buygrenade);
        Btn("Buy Flashgrenade", shopcanvas, shop.buyflashgrenade);
        Btn("Buy Smokegrenade", shopcanvas, shop.buysmokegrenade);
        Btn("Tap Upgrade", shopcanvas, shop.buytapupgrade);
        Btn("Time Upgrade", shopcanvas, shop.buytimeupgrade);
        Btn("AFK Upgrade", shopcanvas, shop.buyafkupgrade);
        // The two crate info buttons sit in a child panel of the shop canvas.
        GameObject rewards = Obj("Rewards Random Crate", shopcanvas);
        Btn("Wanderer Info", rewards, shop.wandererinfo);
        Btn("Survivor Info", rewards, shop.survivorinfo);
        // Save Shop calls saveeveryxxseconds directly when clicked.
        Btn("Save Shop", shopcanvas, shop.saveeveryxxseconds);
        Btn("Close Shop", shopcanvas, shop.closeShop);
        // A prefab carrying a Button, an Image with no sprite, and a Closecrateinfo. The close
        // listener targets the prefab's own Closecrateinfo, which Instantiate remaps to the
        // copy's.
        Button info = Btn("Crateinfo", null, null);
        info.gameObject.AddComponent<Image>();
        info.onClick.AddListener(info.gameObject.AddComponent<Closecrateinfo>().close);
        shop.infoprefabcrate = info.gameObject;
        shop.wandererinfosprite = new Sprite("Wanderer Rewards");
        shop.survivorinfosprite = new Sprite("Survivor Rewards");

        // Inventory
        GameObject inventorycanvas = new GameObject("Canvas Inventory");
        InventoryHandler inventory = inventorycanvas.AddComponent<InventoryHandler>();
        // All five crate openers and the inventory script share one canvas object.
        OpengamescomCrate gamescom = inventorycanvas.AddComponent<OpengamescomCrate>();
        Opendesperadocrate desperado = inventorycanvas.AddComponent<Opendesperadocrate>();
        Openwanderercrate wanderer = inventorycanvas.AddComponent<Openwanderercrate>();
        Opensurvivorcrate survivor = inventorycanvas.AddComponent<Opensurvivorcrate>();
        Openbikercrate biker = inventorycanvas.AddComponent<Openbikercrate>();
        inventory.dollarown = Label("Inventory Bank", inventorycanvas, "");
        inventory.gamescomcrateowntxt = Label("Gamescom Crates", inventorycanvas, "");
        inventory.desperadocrateowntxt = Label("Desperado Crates", inventorycanvas, "");
        inventory.wanderercrateowntxt = Label("Wanderer Crates", inventorycanvas, "");
        inventory.survivorcrateowntxt = Label("Survivor Crates", inventorycanvas, "");
        inventory.Bikercratesowntxt = Label("Biker Crates", inventorycanvas, "");
        // Index 0 is the "Keys" label and index 1 is "Keys Desperado".
        inventory.thefirstkeyowntxt = new Text[] { Label("Keys", inventorycanvas, ""), Label("Keys Desperado", inventorycanvas, "") };
        Label("Inventory Value", inventorycanvas, "");
        Obj("Buttonholder", inventorycanvas);
        Btn("Gamescom Crate", inventorycanvas, gamescom.Opengamescomcrate);
        Btn("Desperado Crate", inventorycanvas, desperado.Opendesperado);
        Btn("Wanderer Crate", inventorycanvas, wanderer.OpenwandererCrate);
        Btn("Survivor Crate", inventorycanvas, survivor.OpensurvivorCrate);
        Btn("Biker Crate", inventorycanvas, biker.OpenbikerCrate);
        Img("ThefirstKeyimg", inventorycanvas, new Sprite("Key"));
        Img("ThefirstKeyimgdesperado", inventorycanvas, new Sprite("Key"));
        Btn("Buy Key", inventorycanvas, inventory.buyKey);
        Btn("Save Inventory", inventorycanvas, inventory.saveeveryxxseconds);
        Btn("Close Inventory", inventorycanvas, inventory.closeInventory);
        // The inventory gets every skin sprite, while each opener below gets only its own slice.
        inventory.gamescomcrateskins = items;
        // Chained assignment gives one rarity sprite to the inventory and all five openers. These
        // six lines cover the colours in the order of the rarities array.
        inventory.rarity_red = gamescom.rarity_red = desperado.rarity_red = wanderer.rarity_red = survivor.rarity_red = biker.rarity_red = rarities[0];
        inventory.rarity_pink = gamescom.rarity_pink = desperado.rarity_pink = wanderer.rarity_pink = survivor.rarity_pink = biker.rarity_pink = rarities[1];
        inventory.rarity_purple = gamescom.rarity_purple = desperado.rarity_purple = wanderer.rarity_purple = survivor.rarity_purple = biker.rarity_purple = rarities[2];
        inventory.rarity_blue = gamescom.rarity_blue = desperado.rarity_blue = wanderer.rarity_blue = survivor.rarity_blue = biker.rarity_blue = rarities[3];
        inventory.rarity_green = gamescom.rarity_green = desperado.rarity_green = wanderer.rarity_green = survivor.rarity_green = biker.rarity_green = rarities[4];
        inventory.rarity_grey = gamescom.rarity_grey = desperado.rarity_grey = wanderer.rarity_grey = survivor.rarity_grey = biker.rarity_grey = rarities[5];
        // C# ranges leave out the end index, so the slices are skins 0-17 (18), 18-43 (26), 44-69
        // (26), 70-91 (22) and 92-117 (26). That uses 118 names in all, and a shorter
        // Values.skinnames makes these lines throw. Each slice is a new array.
        gamescom.gamescomcrateskins = items[0..18];
        wanderer.wanderercrateskins = items[18..44];
        survivor.survivorcrateskins = items[44..70];
        desperado.desperadocrateskins = items[70..92];
        biker.bikercrateskins = items[92..118];
        // The names are sliced with the same bounds as the sprites. So lootedskinname[0] names
        // sprite 70 for desperado and sprite 92 for biker.
        desperado.lootedskinname = Values.skinnames[70..92];
        biker.lootedskinname = Values.skinnames[92..118];

        // Template for one inventory entry: skin image, amount, name, value and rarity image.
        GameObject slot = Prefab("Inventoryslot");
        Img("Skinbutton", slot, null);
        Label("skinamounttxt", slot, "");
        Label("Itemname", slot, "");
        Label("skinvaluetext", slot, "");
        Img("Rarity", slot, null);
        inventory.inventoryskinbuttonprefab = slot;
        // A sell panel prefab whose inner Sell button gets no handler here.
        Button sellpanel = Btn("Sellpanel", null, null);
        Btn("Sell", sellpanel.gameObject, null);
        inventory.sellbtn = sellpanel.gameObject;
        Button loot = Btn("Cratelootprefab", null, null);
        Label("lootedskintxt", loot.gameObject, "");
        Img("Lootedskin", loot.gameObject, null);
        Label("Lootedskinvalue", loot.gameObject, "");
        Img("Lootedskinrarity", loot.gameObject, null);
        // One loot prefab is shared by all five crate openers.
        gamescom.cratelootprefab = desperado.cratelootprefab = wanderer.cratelootprefab = survivor.cratelootprefab = biker.cratelootprefab = loot.gameObject;

        // Settings
        GameObject settingscanvas = new GameObject("Canvas Settings");
        SettingsHandler settingshandler = settingscanvas.AddComponent<SettingsHandler>();
        settingshandler.audiomixer = new AudioMixer();
        Slider slider = Obj("Soundslider", settingscanvas).AddComponent<Slider>();
        // The slider spans -80 to 0, and ChangeMusic is its change listener. Settings gets the
        // same slider as volumeslider.
        slider.minValue = -80f;
        slider.maxValue = 0f;
        slider.onValueChanged.AddListener(settingshandler.ChangeMusic);
        settingscanvas.AddComponent<Settings>().volumeslider = slider;
        Dropdown quality = Obj("Quality", settingscanvas).AddComponent<Dropdown>();
        // Option index 0 is Low, 1 Medium and 2 High, so "set Quality = 2" on the console selects
        // High. SetQuality is the listener for the selected index.
        quality.options.AddRange(new string[] { "Low", "Medium", "High" });
        quality.onValueChanged.AddListener(settingshandler.SetQuality);
        Btn("Close Settings", settingscanvas, settingshandler.closeSettings);

        // Login
        GameObject logincanvas = new GameObject("Canvas Login");
        // The login and register panels are both children of the login canvas. Their input fields
        // are kept in no script field here.
        GameObject loginpanel = Obj("LoginPanel", logincanvas);
        Obj("Username", loginpanel).AddComponent<InputField>();
        Obj("Password", loginpanel).AddComponent<InputField>();
        GameObject registerpanel = Obj("RegisterPanel", logincanvas);
        // Register sits on its own panel and Login on the canvas, and each panel's buttons call
        // into them.
        Register register = registerpanel.AddComponent<Register>();
        Obj("RegisterUsername", registerpanel).AddComponent<InputField>();
        Obj("RegisterPassword", registerpanel).AddComponent<InputField>();
        Btn("Register", registerpanel, register.CreateUser);
        Btn("Back", registerpanel, register.BacktoLogin);
        Login login = logincanvas.AddComponent<Login>();
        Btn("Login", loginpanel, login.Loginbtn);
        Btn("New User", loginpanel, login.CreatenewUser);
    }

    static GameObject Prefab(string name)
    {
        // Prefab creation is left to PlayerLoop; every helper below falls back to it when given no
        // parent.
        return PlayerLoop.Prefab(name);
    }

    /// <summary>
    /// An object under parent; with no parent, a prefab.
    /// </summary>
    static GameObject Obj(string name, GameObject parent)
    {
        // Label, Img and Btn pass their parent straight through, so a null parent gives a prefab
        // whose root carries the new component.
        if (parent == null)
        {
            return Prefab(name);
        }
        // The constructor puts the new object among the roots; SetParent then moves it from the
        // roots into parent's children.
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    static Text Label(string name, GameObject parent, string text)
    {
        Text label = Obj(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Image Img(string name, GameObject parent, Sprite sprite)
    {
        Image image = Obj(name, parent).AddComponent<Image>();
        image.sprite = sprite;
        return image;
    }

    static Button Btn(string name, GameObject parent, UnityAction click)
    {
        Button button = Obj(name, parent).AddComponent<Button>();
        // A null handler leaves onClick empty, for buttons wired after creation or not at all.
        if (click != null)
        {
            button.onClick.AddListener(click);
        }
        return button;
    }
}
