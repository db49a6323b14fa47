/*
 * Tests a round of the shooting game: the countdown, enemies killed by clicks or grenades, damage
 * from escaping enemies, the result screen with its BP reward, and leaving a round. Each test
 * starts on a fresh folder with the grenade counts saved and Random seeded. It then waits out the
 * countdown and the first spawn, steps frames with PlayerLoop.Frame, and checks PlayGame's static
 * fields and the texts shown.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static GameRun;

public class RoundTests
{
    static void StartWithGrenades(int each)
    {
        Start(Folder(), () =>
        {
            PlayerPrefs.SetInt("firstopened21112017", 1);
            PlayerPrefs.SetInt("Grenadesown", each);
            PlayerPrefs.SetInt("Flashgrenadesown", each);
            PlayerPrefs.SetInt("Smokegrenadesown", each);
        });
        // Seeding after the start's first frame makes the round draw the same random numbers on
        // each run.
        UnityEngine.Random.InitState(1);
    }

    static Enemy[] Enemies()
    {
        return GameObject.FindGameObjectsWithTag("Enemy").Select(e => e.GetComponent<Enemy>()).ToArray();
    }

    /// <summary>
    /// Plays past the countdown, up to the first enemy.
    /// </summary>
    static void Play()
    {
        Run("click Playbtn", "wait 4.9");
        // Allows up to 500 frames for the first spawn; the assert fails the test if none comes.
        for (int i = 0; i < 500 && Enemies().Length == 0; i++)
        {
            PlayerLoop.Frame();
        }
        Assert.NotEmpty(Enemies());
    }

    /// <summary>
    /// Lets the seconds pass; the damage that the enemies escaping meanwhile should do.
    /// </summary>
    static int Escapes(float seconds)
    {
        int damage = 0;
        // Steps ceil(seconds / frameTime) frames one at a time, so that each vanished enemy can be
        // tied to the frame in which it went.
        for (int i = 0; i < seconds / PlayerLoop.frameTime; i++)
        {
            Enemy[] before = Enemies();
            bool smoked = PlayGame.enemysmoked;
            PlayerLoop.Frame();
            // A destroyed enemy compares as false, and with no clicks meanwhile, vanishing means
            // escaping. Damage uses the smoke state from before the frame and integer halving, so
            // 5 damage becomes 2.
            foreach (Enemy e in before.Where(e => !e))
            {
                damage += smoked ? e.enemydmg / 2 : e.enemydmg;
            }
        }
        return damage;
    }

    [Fact]
    public void EnemiesAreHitByClicksAndHurtThePlayerWhenTheyEscape()
    {
        StartWithGrenades(0);
        Run("click Playbtn");
        Assert.False(Shown("Menue Panel"));
        Assert.False(Shown("Playbtn"));
        Assert.StartsWith("Game  starts  in", Text("Startcountdown(Clone)"));
        Run("wait 4.9");
        while (Enemies().Length == 0)
        {
            PlayerLoop.Frame();
        }
        int hp = Enemies()[0].enemyhp;
        // As many clicks as the first enemy's hp kill it.
        for (int i = 0; i < hp; i++)
        {
            Run("click Enemy Btn(Clone)");
        }
        Assert.Equal("1", Text("Enemyskilledtext"));
        Assert.Equal("98", Text("Enemyslefttext"));
        int damage = Escapes(4);
        Assert.True(damage > 0);
        // The player starts each round with 100 hp.
        Assert.Equal(100 - damage, PlayGame.playerhp);
        Assert.Equal(PlayGame.playerhp + " / 100", Text("PlayerHPtext"));
        Assert.True(PlayGame.enemysleft < 98);
    }

    [Fact]
    public void RoundEndsAtZeroHpWithItsRewardAddedOnceThenBackToMain()
    {
        StartWithGrenades(0);
        Play();
        for (int i = Enemies()[0].enemyhp; i > 0; i--)
        {
            Run("click Enemy Btn(Clone)");
        }
        while (!Shown("Gameresult(Clone)"))
        {
            PlayerLoop.Frame();
        }
        // The reward for rank #r is 340 / (r - 1); for example, #5 gives 85 BP. The formula only
        // holds above rank 1, so rank #1 is checked separately with 340.
        float reward = 1 / (float.Parse(Text("Rank").Substring(1)) - 1) * 4 * 85;
        Assert.Equal(reward, Values.BP, 2);
        Assert.Equal("1", Text("Kills"));
        Assert.Equal(reward.ToString("F1"), Text("BP"));
        Assert.Equal(Values.BP, PlayerPrefs.GetFloat("BP"));
        // Waiting past the result must not pay the reward a second time.
        Run("wait 3");
        Assert.Equal(reward, Values.BP, 2);
        Run("click BacktoGame");
        Assert.True(Shown("Menue Panel") && Shown("Playbtn") && Shown("Airdrop") && Shown("Ad"));
        Assert.False(Shown("Gameresult(Clone)") || Shown("Exitbtn") || Shown("Gamestart Panel(Clone)"));
        Assert.False(PlayGame.gamestarted);
    }

    [Fact]
    public void ExitCancelsARunningRound()
    {
        StartWithGrenades(0);
        Play();
        Run("click Exitbtn");
        Assert.Empty(Enemies());
        Assert.True(Shown("Menue Panel") && Shown("Playbtn"));
        Assert.True(GameObject.Find("Shop").GetComponent<UnityEngine.UI.Button>().interactable);
        Assert.False(Shown("Exitbtn") || Shown("Gameobjects Panel 1(Clone)"));
        Assert.Equal(100, PlayGame.playerhp);
    }

    [Fact]
    public void FragGrenadeKillsEveryEnemyPresentOncePerRound()
    {
        StartWithGrenades(2);
        Play();
        Run("wait 0.5");
        int present = Enemies().Length;
        // The frag kills all enemies present and counts them as kills. A second use in the same
        // round, 3 seconds later, leaves the count at 1.
        Run("click usegrenade");
        Assert.Empty(Enemies());
        Assert.Equal(present, PlayGame.enemyskilled);
        Assert.Equal(1, Values.grenadesown);
        Run("wait 3", "click usegrenade");
        Assert.Equal(1, Values.grenadesown);
    }

    [Fact]
    public void FlashGrenadeStopsSpawnsUntilTheFlashedEnemiesAreGone()
    {
        StartWithGrenades(1);
        Play();
        Enemy[] flashed = Enemies();
        Run("click useflashgrenade");
        Assert.Equal(flashed.Length, PlayGame.currentflashedenemys);
        // While any flashed enemy lives, no new one appears and none hurts the player. Three
        // seconds later the flash is over and spawns resume.
        while (flashed.Any(e => e))
        {
            Assert.Equal(flashed.Length, Enemies().Length);
            PlayerLoop.Frame();
        }
        Assert.Equal(100, PlayGame.playerhp);
        Run("wait 3");
        Assert.False(PlayGame.enemyflashed);
        Assert.NotEmpty(Enemies());
    }

    [Fact]
    public void FragAfterAFlashLetsEnemiesSpawnAgain()
    {
        StartWithGrenades(1);
        Play();
        Run("click useflashgrenade", "click usegrenade");
        Assert.Empty(Enemies());
        // Spawns must resume within 150 frames once the frag has removed the flashed enemies.
        for (int i = 0; i < 150 && Enemies().Length == 0; i++)
        {
            PlayerLoop.Frame();
        }
        Assert.NotEmpty(Enemies());
        Assert.False(PlayGame.enemyflashed);
    }

    [Fact]
    public void KillingTheLastEnemyWinsAFiniteRewardAtRankOne()
    {
        StartWithGrenades(0);
        Play();
        // With one enemy left, killing the current one ends the round at rank #1, paying 4 × 85 =
        // 340.
        PlayGame.enemysleft = 1;
        for (int i = Enemies()[0].enemyhp; i > 0; i--)
        {
            Run("click Enemy Btn(Clone)");
        }
        Assert.Equal("#1", Text("Rank"));
        Assert.Equal(340f, Values.BP);
        Assert.Equal("340.0", Text("BP"));
        Assert.Equal(340f, PlayerPrefs.GetFloat("BP"));
    }

    [Fact]
    public void AFragPastTheLastEnemyStillWinsAtRankOne()
    {
        StartWithGrenades(1);
        Play();
        // Two enemies are present, so the frag kills more than the one left, and the reward scales
        // with every kill.
        while (Enemies().Length < 2)
        {
            PlayerLoop.Frame();
        }
        PlayGame.enemysleft = 1;
        Run("click usegrenade");
        Assert.Equal("#1", Text("Rank"));
        Assert.Equal(PlayGame.enemyskilled * 340f, Values.BP);
    }

    [Fact]
    public void SmokeGrenadeHalvesTheDamageForFiveSeconds()
    {
        StartWithGrenades(1);
        Play();
        Run("click usemokegrenade");
        Assert.True(PlayGame.enemysmoked);
        // Smoke still holds after 4.9 s, and 0.1 s more ends it, five seconds in all.
        int damage = Escapes(4.9f);
        Assert.Equal(100 - damage, PlayGame.playerhp);
        Assert.Equal(0, Values.smokegrenadesown);
        Run("wait 0.1");
        Assert.False(PlayGame.enemysmoked);
    }

    [Fact]
    public void GrenadesNotOwnedStayLocked()
    {
        StartWithGrenades(0);
        Play();
        Assert.False(GameObject.Find("usegrenade").GetComponent<UnityEngine.UI.Button>().interactable);
        // Invoking onClick directly skips the interactable check, so the game itself must refuse
        // the smoke when none is owned.
        GameObject.Find("usemokegrenade").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        Assert.False(PlayGame.enemysmoked);
    }

    [Fact]
    public void SmokeAndFlashWorkAgainInTheNextRound()
    {
        StartWithGrenades(2);
        Play();
        // The round is left with flash and smoke active. Both must work again in the next round,
        // using the second grenade of each.
        Run("click useflashgrenade", "click usemokegrenade", "click Exitbtn", "wait 0.5");
        Play();
        Run("click usemokegrenade", "click useflashgrenade");
        Assert.Equal(0, Values.smokegrenadesown);
        Assert.Equal(0, Values.flashgrenadesown);
        Assert.True(PlayGame.enemysmoked);
    }
}
