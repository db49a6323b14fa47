/*
 * Holds the game's shared state as public static fields: currency balances, crate and key prices
 * and counts, skin ownership with matching rarity, name and price tables, upgrade tiers, grenade
 * stock, lifetime totals and settings. Because every field is static, any script can read and
 * change the same values without a reference to an instance. The static values belong to the
 * class, not to a GameObject, so they outlive scene changes. Start and Update are empty, so the
 * component itself does no work.
 */
using UnityEngine.Advertisements;
using UnityEngine;
using UnityEngine.UI;
public class Values : MonoBehaviour {

	/// <summary>
	/// Both balances are floats that start at zero, while every crate, key and grenade price below
	/// is an int. Comparing a price with a balance promotes the int to float.
	/// </summary>
	public static float Dollar = 0f;
	public static float BP = 0f;
	public static float Inventoryvalue = 0f;
	public static int gamescomcratecost = 1200;
	public static int wanderercratecost = 700;
	public static int survivorcratecost = 700;
	/// <summary>
	/// Owned counts start at zero and rise by whole units, separate from the cost fields they pair
	/// with by name.
	/// </summary>
	public static int Gamescomcratesown = 0;
	public static int survivorcratesown = 0;
	public static int wanderercratesown = 0;
	public static int Desperadocratesown = 0;
	public static int Bikercratesown = 0;
	public static int thefirstkeyown = 0;
	public static int desperadocratecost = 2000;
	public static int thefirstkeycost = 2000;

	/// <summary>
	/// Holds one int per skin, zero by default. Its 118 entries match the 118 entries of
	/// skinrarity, so one index picks the same skin in both.
	/// </summary>
	public static int[] skinsown= new int[118];
	/// <summary>
	/// The entries come in runs of red, pink, purple, blue, green and grey. Each run opens with a
	/// single "red" entry, at indexes 0, 18, 44, 70 and 92.
	/// </summary>
	public static string[] skinrarity = new string[]{"red","pink","pink","purple","purple","purple","blue","blue","blue","blue","green","green","green","green","green","green","green","green","red","pink","pink","purple","purple","purple","blue","blue","blue","blue","green","green","green","green","grey","grey","grey","grey","grey","grey","grey","grey","grey","grey","grey","grey","red","pink","pink","purple","purple","purple","blue","blue","blue","blue","green","green","green","green","grey","grey","grey","grey","grey","grey","grey","grey","grey","grey","grey","grey","red","pink","pink","purple","purple","purple","blue","blue","blue","green","green","blue","green","green","green","green","blue","green","green","green","green","green","red","pink","pink","purple","purple","purple","blue","blue","green","blue","green","green","green","green","grey","grey","grey","grey","grey","grey","grey","grey","grey","grey","grey","grey"};

	/// <summary>
	/// Ordered by the same index as skinrarity, so skinnames[0] is "School Skirt" and skinrarity[0]
	/// is "red".
	/// </summary>
	public static string[] skinnames = new string[]{"School Skirt","Camo Hotpants","Pleated Mini-skirt (Black)","Sneakers (White)","Tracksuit Top","Camo Cap","Tracksuit Top (Yellow)",
											"Mandarin Jacket (Black)","School Jacket","Tracksuit Pants (Yellow)","School Shirt with Necktie","Orange Shirt","School Shirt","Bloody Sneakers","Velcro Trainers","Tracksuit Pants","School Pants",
											"Slacks (Black)","Pleated Mini-skirt (Blue)","Protective Sunglasses","Hotpants (Blue)","Mandarin Jacket (Blue)","School Shirt (Open)","Ballistic Mask","School Shoes",
											"Slacks (Blue)","Padded Jacket (Urban)","Floral Shirt","Glasses (Punk)","Boots (Punk)","Blue Hi-top Trainers","Gas Mask",
											"Bloody Combat Pants","Cargo Pants (Khaki)","Cargo Pants (Beige)","Cargo Pants (Blue)","Dirty Tank-top (White)","Dirty Tank-top (Grey)","Long Sleeved T-shirt (Black)","Long Sleeved T-shirt (Blue)","Long Sleeved T-shirt (Stripped)","T-shirt (Red)",
											"T-shirt (Stripped)","Working Boots","Mini-skirt (Purple)","Coat","Coat (Red)","Woman´s Tuxedo Jacket (Purple)","Coat (Gray)","Coat (Camel)",
											"Slacks (Purple)","Padded Jacket (Camo)","checked shirt (red)","checked shirt (white)","Shirt (White)","Padded Jacket (Beige)","Padded Jacket (Khaki)","matched Grey shirt",
											"Fingerless Gloves (Tan)","Fingerless Gloves (Camo)","Vintage Baseball Hat (Black)","Beanie","Grey Boots","Brown Hi-top Trainers","Baseball cap",
											"Vintage Baseball Hat (White)","Combat Pants (White)","Combat Pants (Blue)","Combat Pants (camo)","Combat Pants (Black)","Cloth Mask (Leopard)","Leather Hoodie (Black)","Leather Hoodie (White)",
											"Long-sleeved Leather Shirt","Aviator Sunglasses","Checkered Jacket","Horn-rimmed Glasses (Brown)","Horn-rimmed Glasses (Black)","Training Pants (Light Blue)","Leather Boots (Brown)","Baggy Pants (Brown)",
											"Long Leather Boots (Brown)","Striped Shirt (Gray)","Beanie (Brown)","Punk Knuckle Gloves (Red)","Sleeveless Turtleneck (Black)","Sleeveless Turtleneck Top (Gray)","Leather Boots (Black)","Punk Knuckle Gloves (Black)",
											"Wide Pants (Red)","Baggy Pants (Black)","Striped Tank-top","Cloth Mask (Checkered)","Sleeveles Biker Jacket (Brown)","Sleeveles Biker Jacket (Black)","Aviator Googles","Floral Shirt (Black)",
											"Biker Pants (Gray)","Padded Jacket (Purple)","Princess Power Tank-Top","Floral Shirt (White)","Sneakers (Black)","Patrol Cap (Gray)","Biker Pants (Black)","Patrol Cap (Brown)",
											"Sleeveless Turtleneck (Gray)","Skinny Jeans (Pink)","Gas Mask (Half)","Beanie (Gray)","Sleeveless Turtleneck (Red)","School Shoes (Black)","Skinny Jeans (Khaki)","Raglan Shirt",
											"T-Shirt (Pink Striped)","Polka Dot T-Shirt","Dirty Long-Sleeved T-Shirt","Long-Sleeved T-Shirt (Red)","School Shoes (Brown)"};

	/// <summary>
	/// Prices follow the same index order. Worked example: index 0 gives 369.73 for a "red" entry,
	/// and index 3 gives 23.65 for a "purple" one.
	/// </summary>
	public static float[] skinsaverageprice = new float[]{369.73f,113.61f,262.74f,23.65f, 15.8f, 11.08f, 27.69f, 10.79f, 31.05f, 24.45f, 3.77f, 4.75f, 1.11f, 3.76f,0.86f, 2.21f, 0.6f, 0.42f ,184.46f, 9.28f,  105.34f, 19.19f, 7.65f, 6.8f, 3.1f, 2.31f, 1.34f, 4.62f, 0.52f, 0.36f, 0.49f, 0.23f,0.05f, 0.03f,0.03f, 0.03f,0.02f, 0.02f,0.02f, 0.02f,0.02f, 0.02f,0.02f, 0.02f,97.96f, 31.58f, 19.54f, 24.87f, 13.33f, 12.43f, 5.46f, 2.2f, 4.71f, 1.17f, 0.98f, 0.6f, 0.18f, 0.2f, 0.06f, 0.05f, 0.04f, 0.09f, 0.02f, 0.03f, 0.02f, 0.02f, 0.02f, 0.02f, 0.02f, 0.02f, 1550f,1262.48f,888.10f, 190.24f, 90.78f , 74.03f, 15.17f, 20.02f, 17.77f, 4.34f, 25.49f, 5.31f, 4.98f, 3.94f, 17.28f, 20.55f, 9.51f, 5.71f, 15.15f, 5.87f, 34.76f, 7.11f, 635.02f, 278.02f, 248.76f, 101.06f, 131.37f, 17.6f, 0.89f, 63.55f, 16.09f, 20f, 6.05f, 8.45f, 3.41f, 3.61f, 2.21f, 0.58f, 1.11f,2.01f, 1.36f, 1.22f, 0.3f, 0.11f, 0.71f, 0.15f, 0.09f, 0.36f};

	/// <summary>
	/// Each upgrade table has five entries, and both the first and the last are zero. Worked
	/// example: indexes 1 to 3 of timeupgrade are 0.09, 0.14 and 0.21.
	/// </summary>
	public static float[] timeupgrade = new float[]{0.00f, 0.09f, 0.14f, 0.21f,0f};
	/// <summary>
	/// The same five-slot layout holds here. Worked example: tapupgrade[2] is 1.25, between 1.00 at
	/// index 1 and 1.6 at index 3.
	/// </summary>
	public static float[] tapupgrade = new float[]{0.00f, 1.00f, 1.25f, 1.6f,0f};
	public static float[] afkupgrade = new float[]{0.00f, 0.20f, 0.45f, 0.65f,0f};
	/// <summary>
	/// Costs for indexes 1 to 3 are 8, 25 and 63, and the zeros sit at the same ends as in the
	/// bonus tables. These are ints, like the shard counters beside them.
	/// </summary>
	public static int[] upgradelvlscost = new int[]{0,8,25,63,0};
	public static int tapshardsown = 0;
	/// <summary>
	/// The levels start at zero, which reads the zero entry of any five-slot table above when used
	/// as an index.
	/// </summary>
	public static int taplevel= 0;
	public static int timeshardsown = 0;
	public static int timelevel = 0;
	public static int afkshardsown = 0;
	public static int afklevel = 0;

	public static int firstopened21112017 = 0;
	public static int grenadecost = 550;
	public static int flashgrenadecost = 500;
	public static int smokegrenadecost = 450;
	public static int grenadesown = 0;
	public static int flashgrenadesown = 0;
	public static int smokegrenadesown = 0;

	/// <summary>
	/// Lifetime totals start at zero. Click and crate counts are ints, while dollar and BP totals
	/// are floats like the balances they follow.
	/// </summary>
	public static int lifetimeclicked = 0;
	public static float lifetimedollarearned = 0f;
	public static int lifetimecratesopened = 0;
	public static float lifetimebpearned = 0;

	public static float backgroundmusicvolume = 0;
	public static int qualitylevel = 0;

	/// <summary>
	/// Has no initializer, so it starts at the float default of zero, like backgroundmusicvolume.
	/// </summary>
	public static float Volume;

	/// <summary>
	/// Has no initializer, so it starts at the int default of zero.
	/// </summary>
	public static int crateno;
	/// <summary>
	/// Both lifecycle methods are empty, so adding this component to a GameObject changes none of
	/// the static values.
	/// </summary>
	void Start () {
		
	}

	void Update ()
	{
		
	}
}
