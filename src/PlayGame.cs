/*
 * Runs one shooting round on the Farm Screen. Playbtn hides the menu and ad, resets round state
 * and starts startGame, which builds the round panels, waits out a five-second countdown, enables
 * the grenade buttons the player has stock for and then spawns enemies at random gaps until
 * playerhp drops below one. Update redraws the counters each frame and ends the round when
 * enemysleft or playerhp reaches zero, paying BP once per round (guarded by bpadded) and showing
 * the result panel. The round state lives in static fields; cancelGame and backtomain both put it
 * back to its starting values and restore the menu.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PlayGame : MonoBehaviour
{
	private void Start()
	{
		// Cached while Airdrop is still active, because GameObject.Find returns only active
		// objects and Playbtn later hides it; cancelGame and backtomain re-show it through this
		// reference.
		this.Airdrop = GameObject.Find("Airdrop");
	}

	private void Update()
	{
		// A flash lasts until currentflashedenemys is counted down to zero, and clearing
		// enemyflashed lets spawnenemy resume. A flash thrown with no enemies on screen sets the
		// count to 0, so it ends on the next frame.
		if (PlayGame.currentflashedenemys == 0)
		{
			PlayGame.enemyflashed = false;
		}
		if (this.cdstart)
		{
			// Runs only during the countdown. From 5 it falls by frame time and is shown with one
			// decimal, reaching about 0.1 when startGame clears cdstart after 4.9 s.
			this.countdown -= Time.deltaTime;
			GameObject.Find("Startcountdown(Clone)").GetComponent<Text>().text = "Game  starts  in  <color=red>" + this.countdown.ToString("F1") + "</color>";
		}
		if (PlayGame.gamestarted)
		{
			// Done once per round. Menuepanel is cached before it is deactivated, because Find
			// could not locate it afterwards to turn it back on.
			if (!this.menuedeactivate)
			{
				GameObject.Find("Shop").GetComponent<Button>().interactable = false;
				GameObject.Find("Inventar").GetComponent<Button>().interactable = false;
				GameObject.Find("Settings").GetComponent<Button>().interactable = false;
				this.Menuepanel = GameObject.Find("Menue Panel");
				this.Menuepanel.SetActive(false);
				this.menuedeactivate = true;
			}
			GameObject.Find("Enemyslefttext").GetComponent<Text>().text = "" + PlayGame.enemysleft;
			GameObject.Find("Enemyskilledtext").GetComponent<Text>().text = "" + PlayGame.enemyskilled;
			GameObject.Find("PlayerHPtext").GetComponent<Text>().text = PlayGame.playerhp + " / 100";
			// noenemysleft ends the round as a win and sets bpadded, so the playerhp branch below
			// pays nothing more in the same frame.
			if (PlayGame.enemysleft <= 0f)
			{
				this.noenemysleft();
			}
			// This branch runs every frame while playerhp is at or below zero, so each frame
			// destroys one more enemy clone found by name.
			if (PlayGame.playerhp <= 0)
			{
				GameObject.Find("PlayerHPtext").GetComponent<Text>().text = "0";
				Destroy(GameObject.Find("Enemy Btn(Clone)"));
				Debug.Log("Rank " + (PlayGame.enemysleft + 1f));
				// The reward is kills divided by a quarter of the enemies left, times 85. For
				// example, 20 kills with 40 left gives 20 / 10 * 85 = 170 BP at rank 41. bpadded
				// keeps the payment to one per round, and Playbtn clears it.
				if (!this.bpadded)
				{
					Values.BP += PlayGame.enemyskilled / (PlayGame.enemysleft / 4f) * 85f;
					FarmscreenHandler.Savevalues();
					Debug.Log("You got " + (PlayGame.enemyskilled / (PlayGame.enemysleft / 4f) * 85f).ToString("F2") + " BP");
					this.bpadded = true;
				}
				// The Find check keeps the result panel to a single copy while this branch repeats
				// each frame.
				if (!GameObject.Find("Gameresult(Clone)"))
				{
					this.showgameresult(PlayGame.enemysleft + 1f, PlayGame.enemyskilled, PlayGame.enemyskilled / (PlayGame.enemysleft / 4f) * 85f);
				}
			}
		}
	}

	public void Playbtn()
	{
		// Ad is remembered in adtoactivate because, once hidden, Find could not return it for
		// re-showing.
		this.Airdrop.SetActive(false);
		if (GameObject.Find("Ad"))
		{
			this.adtoactivate = GameObject.Find("Ad");
			this.adtoactivate.SetActive(false);
		}
		this.exitbtntoinst = Instantiate(this.exitbtn);
		this.exitbtntoinst.transform.SetParent(GameObject.Find("Farm Screen").transform, false);
		GameObject.Find("Exitbtn").GetComponent<Button>().onClick.AddListener(() => cancelGame());
		// A round starts with 99 enemies left, so ranks run from 100 down to 1. enemyskilled is
		// zeroed when a round is left, not here.
		this.countdown = 5f;
		this.bpadded = false;
		PlayGame.gamestarted = true;
		this.cdstart = true;
		PlayGame.enemysleft = 99f;
		PlayGame.playerhp = 100;
		// The coroutine is kept so that cancelGame and backtomain can stop the spawning.
		this.tostop = StartCoroutine(startGame());
	}

	private IEnumerator startGame()
	{
		GameObject gameobjectpanel = Instantiate(this.Gameobjectspanel);
		gameobjectpanel.transform.SetParent(GameObject.Find("Farm Screen").transform, false);
		GameObject gameinfo = Instantiate(this.Gamestartprefab);
		gameinfo.transform.SetParent(GameObject.Find("Farm Screen").transform, false);
		GameObject countdownprefab = Instantiate(this.startcountdown);
		countdownprefab.transform.SetParent(GameObject.Find("Farm Screen").transform, false);
		GameObject grenade = GameObject.Find("usegrenade");
		grenade.GetComponent<Button>().onClick.AddListener(() => usegrenade());
		this.playbtn = GameObject.Find("Playbtn");
		GameObject flashgrenade = GameObject.Find("useflashgrenade");
		flashgrenade.GetComponent<Button>().onClick.AddListener(() => useflashgrenade());
		GameObject smokegrenade = GameObject.Find("usemokegrenade");
		smokegrenade.GetComponent<Button>().onClick.AddListener(() => usemokegrenade());
		this.playbtn.SetActive(false);
		// The grenade buttons stay disabled through the countdown, and the use methods also refuse
		// while cdstart is set.
		GameObject.Find("usegrenade").GetComponent<Button>().interactable = false;
		GameObject.Find("useflashgrenade").GetComponent<Button>().interactable = false;
		GameObject.Find("usemokegrenade").GetComponent<Button>().interactable = false;
		yield return new WaitForSeconds(4.9f);
		// After 4.9 s, each grenade button is enabled only if at least one of that grenade is
		// owned.
		if (Values.grenadesown >= 1)
		{
			GameObject.Find("usegrenade").GetComponent<Button>().interactable = true;
		}
		if (Values.flashgrenadesown >= 1)
		{
			GameObject.Find("useflashgrenade").GetComponent<Button>().interactable = true;
		}
		if (Values.smokegrenadesown >= 1)
		{
			GameObject.Find("usemokegrenade").GetComponent<Button>().interactable = true;
		}
		Destroy(countdownprefab);
		// Clearing cdstart stops the countdown display and lets the grenade methods act.
		this.cdstart = false;
		int count = 0;
		// Makes up to 101 spawn attempts, each followed by a 0.25 to 2.35 s wait (about 1.3 s on
		// average, roughly two minutes in all). Once playerhp falls below one, count is forced to
		// 101 and the increment to 102 ends the loop without spawning.
		while (count < 101)
		{
			if (PlayGame.playerhp >= 1)
			{
				this.spawnenemy();
				yield return new WaitForSeconds(UnityEngine.Random.Range(0.25f, 2.35f));
			}
			else
			{
				count = 101;
			}
			count++;
		}
	}

	private void spawnenemy()
	{
		// No enemy spawns while a flash is active; that attempt is used up, not retried.
		if (!PlayGame.enemyflashed)
		{
			GameObject enemy = Instantiate(this.enemyprefab);
			enemy.transform.SetParent(GameObject.Find("Farm Screen").transform, false);
			// The integer Random.Range overload excludes its upper bound, so x runs from -477 to
			// 476 in Farm Screen local space.
			enemy.transform.localPosition = new Vector2(UnityEngine.Random.Range(-477, 477), UnityEngine.Random.Range(466, -652));
		}
	}

	public void cancelGame()
	{
		// Leaves a round early with no BP paid. Spawning stops, every Enemy-tagged object is
		// destroyed and round state returns to the values Playbtn expects.
		StopCoroutine(this.tostop);
		GameObject[] array = GameObject.FindGameObjectsWithTag("Enemy");
		for (int i = 0; i < array.Length; i++)
		{
			Destroy(array[i]);
		}
		this.playbtn.SetActive(true);
		Destroy(this.exitbtntoinst);
		this.countdown = 5f;
		PlayGame.enemyskilled = 0f;
		PlayGame.enemysleft = 99f;
		PlayGame.playerhp = 100;
		this.flashgrenadeused = false;
		this.grenadeused = false;
		this.smokegrenadeused = false;
		PlayGame.currentflashedenemys = 0;
		this.menuedeactivate = true;
		PlayGame.gamestarted = false;
		// Menuepanel and Airdrop are re-shown through cached references, since Find cannot see
		// inactive objects.
		this.Menuepanel.SetActive(true);
		this.Airdrop.SetActive(true);
		GameObject.Find("Shop").GetComponent<Button>().interactable = true;
		GameObject.Find("Inventar").GetComponent<Button>().interactable = true;
		GameObject.Find("Settings").GetComponent<Button>().interactable = true;
		this.menuedeactivate = false;
		Destroy(GameObject.Find("Gameobjects Panel 1(Clone)"));
		Destroy(GameObject.Find("Gamestart Panel(Clone)"));
		this.cdstart = false;
		// adtoactivate is set only if an Ad existed when Playbtn ran.
		if (this.adtoactivate)
		{
			this.adtoactivate.SetActive(true);
		}
		if (GameObject.Find("Startcountdown(Clone)"))
		{
			Destroy(GameObject.Find("Startcountdown(Clone)"));
		}
	}

	public void usegrenade()
	{
		// One frag per round, and none during the countdown. It kills every Enemy-tagged object at
		// once: with 7 on screen and 60 left, enemysleft becomes 53 and enemyskilled rises by 7.
		if (Values.grenadesown >= 1 && !this.grenadeused && !this.cdstart)
		{
			this.grenadeused = true;
			int num = GameObject.FindGameObjectsWithTag("Enemy").Length;
			GameObject[] array = GameObject.FindGameObjectsWithTag("Enemy");
			PlayGame.enemysleft -= num;
			PlayGame.enemyskilled += num;
			Values.grenadesown--;
			GameObject.Find("usegrenade").GetComponent<Button>().interactable = false;
			Debug.Log("Grenade used to kill " + num);
			// While the flash is on, every enemy present is a flashed one, so the kills are
			// counted off as Enemy.enemygetsattacked does for one.
			if (PlayGame.enemyflashed)
			{
				PlayGame.currentflashedenemys -= num;
			}
			for (int i = 0; i < array.Length; i++)
			{
				Destroy(array[i]);
			}
		}
	}

	public void useflashgrenade()
	{
		// One flash per round. currentflashedenemys is set to the number of enemies on screen now,
		// and Update ends the flash when that count reaches zero.
		if (Values.flashgrenadesown >= 1 && !this.flashgrenadeused && !this.cdstart)
		{
			this.flashgrenadeused = true;
			PlayGame.enemyflashed = true;
			Values.flashgrenadesown--;
			PlayGame.currentflashedenemys = GameObject.FindGameObjectsWithTag("Enemy").Length;
			GameObject.Find("useflashgrenade").GetComponent<Button>().interactable = false;
		}
	}

	public void usemokegrenade()
	{
		// The checks live inside the coroutine, so a refused throw simply ends it.
		StartCoroutine(this.throwsmokegrenade());
	}

	private IEnumerator throwsmokegrenade()
	{
		if (Values.smokegrenadesown >= 1 && !this.smokegrenadeused && !this.cdstart)
		{
			// The smoke lasts 5 s from the throw, after which enemysmoked is cleared.
			this.smokegrenadeused = true;
			PlayGame.enemysmoked = true;
			Values.smokegrenadesown--;
			GameObject.Find("usemokegrenade").GetComponent<Button>().interactable = false;
			yield return new WaitForSeconds(5f);
			PlayGame.enemysmoked = false;
		}
	}

	/// <summary>
	/// Same end-of-round path as playerhp reaching zero, reached when no enemies remain. A frag or
	/// escapes in one frame can take the count below zero, so it is set to zero first. The reward
	/// divides by the rank (enemies left plus one) in place of the enemies left, so it pays what a
	/// round lost with one enemy left pays for the same kills.
	/// </summary>
	public void noenemysleft()
	{
		PlayGame.enemysleft = 0f;
		GameObject.Find("PlayerHPtext").GetComponent<Text>().text = "0";
		Destroy(GameObject.Find("Enemy Btn(Clone)"));
		Debug.Log("Rank " + (PlayGame.enemysleft + 1f));
		if (!this.bpadded)
		{
			// With all 99 killed, the rank is 1 and the reward is 99 / 0.25 * 85 = 33660 BP.
			Values.BP += PlayGame.enemyskilled / ((PlayGame.enemysleft + 1f) / 4f) * 85f;
			FarmscreenHandler.Savevalues();
			Debug.Log("You got " + (PlayGame.enemyskilled / ((PlayGame.enemysleft + 1f) / 4f) * 85f).ToString("F2") + " BP");
		}
		this.bpadded = true;
		if (!GameObject.Find("Gameresult(Clone)"))
		{
			this.showgameresult(PlayGame.enemysleft + 1f, PlayGame.enemyskilled, PlayGame.enemyskilled / ((PlayGame.enemysleft + 1f) / 4f) * 85f);
		}
	}

	/// <summary>
	/// Builds the result panel and fills its texts; rank 41 shows as "#41" and BP shows with one
	/// decimal. BacktoGame is wired to backtomain.
	/// </summary>
	public void showgameresult(float rank, float kills, float bp)
	{
		GameObject gameresult = Instantiate(this.Gameresultprefab);
		gameresult.transform.SetParent(GameObject.Find("Farm Screen").transform, false);
		GameObject.Find("Rank").GetComponent<Text>().text = "#" + rank;
		GameObject.Find("Kills").GetComponent<Text>().text = "" + kills;
		GameObject.Find("BP").GetComponent<Text>().text = "" + bp.ToString("F1");
		GameObject.Find("BacktoGame").GetComponent<Button>().onClick.AddListener(() => backtomain());
	}

	public void backtomain()
	{
		// Performs the same reset as cancelGame, and also removes the result panel.
		StopCoroutine(this.tostop);
		if (this.adtoactivate)
		{
			this.adtoactivate.SetActive(true);
		}
		this.playbtn.SetActive(true);
		Destroy(this.exitbtntoinst);
		this.countdown = 5f;
		PlayGame.enemyskilled = 0f;
		PlayGame.enemysleft = 99f;
		PlayGame.playerhp = 100;
		this.flashgrenadeused = false;
		this.grenadeused = false;
		this.smokegrenadeused = false;
		PlayGame.currentflashedenemys = 0;
		this.menuedeactivate = true;
		PlayGame.gamestarted = false;
		this.Menuepanel.SetActive(true);
		this.Airdrop.SetActive(true);
		GameObject.Find("Shop").GetComponent<Button>().interactable = true;
		GameObject.Find("Inventar").GetComponent<Button>().interactable = true;
		GameObject.Find("Settings").GetComponent<Button>().interactable = true;
		this.menuedeactivate = false;
		Destroy(GameObject.Find("Gameobjects Panel 1(Clone)"));
		Destroy(GameObject.Find("Gamestart Panel(Clone)"));
		Destroy(GameObject.Find("Gameresult(Clone)"));
	}

	public GameObject exitbtn;

	public GameObject exitbtntoinst;

	private GameObject playbtn;

	private GameObject ad;

	private GameObject Menuepanel;

	public GameObject Gameobjectspanel;

	public GameObject Gameresultprefab;

	public GameObject Gamestartprefab;

	public GameObject startcountdown;

	public GameObject enemyprefab;

	private GameObject Airdrop;

	private GameObject adtoactivate;

	public static bool enemysmoked;

	public static bool enemyflashed;

	public bool flashgrenadeused;

	public bool smokegrenadeused;

	public bool grenadeused;

	/// <summary>
	/// Set once the round's BP is paid; only Playbtn clears it.
	/// </summary>
	public bool bpadded;

	public static bool gamestarted;

	/// <summary>
	/// True only while the start countdown runs.
	/// </summary>
	public bool cdstart;

	public bool menuedeactivate;

	public float countdown;

	public static int playerdmg = 1;

	public static int currentflashedenemys;

	public static float enemyskilled;

	public static float enemysleft;

	public static int playerhp;

	public static bool gameongoing;

	private Coroutine tostop;
}
