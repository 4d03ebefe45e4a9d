/*
 * Checks runs in the character scenes. Each test opens a scene on cleared settings, mostly lets
 * the countdown pass through Start, then presses buttons with Do, writes fields directly and drops
 * in prefab clones with Spawn. It reads hp, score, stamina, speed, positions, timeScale and the
 * saved coins and best score. Several lambdas given to Until also record a minimum or maximum on
 * each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Play;

public class RunTests
{
    /// <summary>
    /// Looked up on each use, so it follows the new Player after the scene reloads.
    /// </summary>
    static controller Hero
    {
        get { return Get<controller>("Player"); }
    }

    static void Start(string scene)
    {
        Open(scene);
        // One frame shows 3 and each number lasts 60 more: 1 + 60 + 60 + 60 = 181 frames end the
        // countdown.
        Do("wait 181");
    }

    [Fact]
    public void CountdownFreezesTimeThenPauseFreezesAndContinueResumes()
    {
        Open("deku");
        Do("wait 1");
        Assert.Equal(("3", 0f), (TextOf("countdown"), Time.timeScale));
        Do("wait 60");
        Assert.Equal("2", TextOf("countdown"));
        Do("wait 60");
        Assert.Equal("1", TextOf("countdown"));
        Do("wait 60");
        Assert.Null(GameObject.Find("countdown"));
        Assert.Equal(1f, Time.timeScale);
        // Pause sets timeScale to 0 and swaps the HUD for the pause screen; continue undoes both.
        Do("click Gui button_pause", "wait 1");
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(GameObject.Find("pause_gui"));
        Assert.Null(GameObject.Find("HUD"));
        Do("click Gui button_cont", "wait 1");
        Assert.Equal(1f, Time.timeScale);
        Assert.NotNull(GameObject.Find("HUD"));
    }

    [Fact]
    public void ScoreRisesEveryElevenFramesFasterAboveMaxSpeedAndStopsWhilePaused()
    {
        Start("deku");
        // 110 frames give 10 points, one per 11 frames. Sixty powered frames then add 10 where
        // plain play would add 5, and the 50 paused frames add none.
        Do("click spawner SetActive 0", "wait 110");
        Assert.Equal(10, Get<score_script>("score").score);
        Do("click Player powerr", "wait 60", "click Player powerr");
        Assert.Equal(20, Get<score_script>("score").score);
        Do("click Gui button_pause", "wait 50", "click Gui button_cont", "click Manager GameOver", "wait 1");
        Assert.Equal("Score:20", TextOf("score_og"));
    }

    [Fact]
    public void KickHurtsTheNearEnemyUntilTheClipEndsAndJumpWaitsForLanding()
    {
        Start("deku");
        PlayerPrefs.SetInt("money", 30);
        GameObject enemy = Spawn("enemy", -4.6f);
        // Within 8 frames the kick takes at least 5 hits of 20 off the 220 hp, and neprikos stays
        // set until the clip ends within 20 more frames.
        Do("click Player kick 0", "wait 8");
        Assert.True(enemy.GetComponent<ii>().hp <= 220 - 5 * 20);
        Assert.True(Hero.neprikos);
        Do("wait 20");
        Assert.False(Hero.neprikos);
        Assert.Equal(500, Hero.hp);
        Assert.Equal("30", TextOf("money"));
        // The second press in the air is ignored: upward speed stays within 0 to 350 / 40 = 8.75,
        // and jump stays set until landing at -1.5.
        Do("click Player juump", "click Player juump", "wait 10");
        Assert.InRange(Hero.GetComponent<Rigidbody2D>().velocity.y, 0, 350 / 40f);
        Assert.True(Hero.jump);
        Do("wait 100");
        Assert.False(Hero.jump);
        Assert.Equal(-1.5f, Hero.transform.position.y, 1);
    }

    [Fact]
    public void PowerDrainsStaminaShowsItsEffectAndRaisesTheSpeed()
    {
        Start("deku");
        // Ten powered frames take stamina from 200 to 190 and raise speed from 10 to 12; with the
        // power off again, 30 frames refill it to 200 and restore 10.
        Do("click Player powerr", "wait 10");
        Assert.Equal("190", TextOf("stamina_text"));
        Assert.NotNull(GameObject.Find("deku_power"));
        Assert.Equal(12f, Get<ManagerScript>("Manager").speed);
        Do("click Player powerr", "wait 30");
        Assert.Equal("200", TextOf("stamina_text"));
        Assert.Null(GameObject.Find("deku_power"));
        Assert.Equal(10f, Get<ManagerScript>("Manager").speed);
    }

    [Fact]
    public void EachCharactersPowerDoesItsOwnWork()
    {
        Start("uravity");
        // Once lifted above the ground line of -1.5, the enemy is destroyed and pays 50 coins.
        GameObject lifted = Spawn("enemy", -4.6f);
        Do("click Player powerr", "click Player kick 0", "wait 10");
        Assert.True(lifted.transform.position.y > -1.5f);
        Until(() => !lifted);
        Assert.Equal(50, PlayerPrefs.GetInt("money"));

        Start("todoroki");
        GameObject frozen = Spawn("enemy", 2);
        Do("click Player powerr", "click Player kick 0", "wait 10");
        Assert.False(frozen);
        Assert.Null(GameObject.Find("ice(Clone)"));

        Start("aizawa");
        // Aizawa's power sets neprikos and swaps aizawa_look for aizawa_power, so an enemy at -4
        // does no harm.
        Do("click Player powerr", "wait 1");
        Assert.True(Hero.neprikos);
        Assert.NotNull(GameObject.Find("aizawa_power"));
        Assert.Null(GameObject.Find("aizawa_look"));
        Spawn("enemy", -4);
        Do("wait 20");
        Assert.Equal(500, Hero.hp);

        Start("kacchan");
        GameObject near = Spawn("enemy", -4.6f);
        // Kacchan's effect needs the powered kick, which leaves the near enemy at 220 and lasts
        // under 30 frames; afterwards, kick 2 at -1.1 takes 30.
        Do("click Player powerr", "wait 1");
        Assert.Null(GameObject.Find("kacchan_power"));
        Do("click Player kick 0", "wait 1");
        Assert.Equal(220, near.GetComponent<ii>().hp);
        Assert.NotNull(GameObject.Find("kacchan_power"));
        Assert.Equal(12f, Get<ManagerScript>("Manager").speed);
        Do("wait 30");
        Assert.Null(GameObject.Find("kacchan_power"));
        GameObject far = Spawn("enemy", -1.1f);
        Do("click Player kick 2", "wait 1");
        Assert.Equal(190, far.GetComponent<ii>().hp);
    }

    [Fact]
    public void EnemiesComeAtTheSpawnersIntervalRunTheirRouteHurtOnContactAndPayOnDeath()
    {
        Open("deku");
        PlayerPrefs.SetInt("deku_level", 2);
        Get<spawner>("spawner").prefabs = new[] { Get<spawner>("spawner").prefabs[0] };
        // Level 2 gives enemies 240 hp, against 220 at level 1; the first one appears in frame 330
        // or 331.
        Do("wait 329");
        Assert.Null(GameObject.Find("enemy(Clone)"));
        Do("wait 2");
        GameObject enemy = GameObject.Find("enemy(Clone)");
        Assert.Equal(240, enemy.GetComponent<ii>().hp);
        Do("click spawner SetActive 0", "click muscular_spawn SetActive 0");
        int lowest = 500;
        float highest = -1.5f;
        // The assignment inside the condition keeps the lowest hp seen; one contact costs 50,
        // taking hp from 500 to 450.
        Until(() => (lowest = Math.Min(lowest, Hero.hp)) < 0 || enemy.GetComponent<move>().end_dne);
        Assert.Equal(450, lowest);
        Assert.Equal(Hero.hp.ToString(), TextOf("hp_text"));
        // Likewise the highest y is kept: the route peaks near 7 and ends at (12, -1.5) before the
        // enemy walks left again.
        Until(() => (highest = Math.Max(highest, enemy.transform.position.y)) > 99 || !enemy.GetComponent<move>().end_dne);
        Assert.Equal(7, highest, 1);
        Assert.Equal(new Vector3(12, -1.5f), enemy.transform.position);
        Do("wait 10");
        Assert.True(enemy.transform.position.x < 12);

        Until(() => enemy.transform.position.x < -4.6f);
        // The first kick knocks the enemy back and shrinks its hp bar; the second, once it is back
        // within -4.6, kills it for 50 coins.
        Do("click Player kick 0", "wait 10");
        Assert.True(enemy.GetComponent<ii>().back);
        Assert.True(enemy.GetComponent<ii>().hp_bar.transform.localScale.x < 1);
        Until(() => !enemy.GetComponent<ii>().back && enemy.transform.position.x < -4.6f);
        Do("click Player kick 0", "wait 10");
        Assert.False(enemy);
        Assert.Equal(50, PlayerPrefs.GetInt("money"));
    }

    [Fact]
    public void ObstaclesClearEnemiesAndEndAGroundedRunAndTheMuscularEndsAnyRunAfterItsWarning()
    {
        Start("deku");
        Do("click spawner SetActive 0");
        GameObject enemy = Spawn("enemy", 12);
        // The obstacle clears the enemy ahead of it without ending the run, then reaches the
        // grounded player within 60 more frames and ends it.
        Do("wait 20");
        Spawn("obstacle", 12);
        Do("wait 40");
        Assert.False(enemy);
        Assert.Equal(1f, Time.timeScale);
        Do("wait 60");
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(GameObject.Find("GameOverUI"));

        Start("deku");
        // The warning comes on frame 500 after opening (181 + 318 + 1) and lasts under 100 frames;
        // after that, jumping and punching do not stop the muscular.
        Do("click spawner SetActive 0", "wait 318");
        Assert.Null(GameObject.Find("Warning"));
        Do("wait 1");
        Assert.NotNull(GameObject.Find("Warning"));
        Do("wait 100");
        Assert.Null(GameObject.Find("Warning"));
        GameObject muscular = GameObject.Find("muscular(Clone)");
        Until(() => muscular.transform.position.x < -2);
        Do("click Player juump", "click Player kick 0", "wait 20");
        Assert.True(Hero.jump);
        Assert.NotNull(GameObject.Find("GameOverUI"));
    }

    [Fact]
    public void AnObstacleSparesAJumpingOrPunchingPlayer()
    {
        Start("deku");
        Do("click spawner SetActive 0", "click muscular_spawn SetActive 0");
        Spawn("obstacle", 1);
        Do("click Player juump", "wait 60");
        Spawn("obstacle", -4.4f);
        Do("click Player kick 0", "wait 60");
        Assert.Null(GameObject.Find("obstacle(Clone)"));
        Assert.Null(GameObject.Find("GameOverUI"));
    }

    [Fact]
    public void GameOverAtZeroHpHidesTheHudFreezesTimeAndReplayOrExitLeave()
    {
        Start("aizawa");
        // Zero hp ends the run on the next frame; replay reloads aizawa at countdown 3, and Exit
        // returns to the menu at timeScale 1.
        Hero.hp = 0;
        Do("wait 1");
        Assert.Null(GameObject.Find("Gui"));
        Assert.NotNull(GameObject.Find("GameOverUI"));
        Assert.Equal(0f, Time.timeScale);
        Do("click Manager replay", "wait 1");
        Assert.Equal(("aizawa", "3"), (SceneManager.current, TextOf("countdown")));
        Assert.Null(GameObject.Find("GameOverUI"));
        Do("click Player Exit", "wait 1");
        Assert.Equal(("game", 1f), (SceneManager.current, Time.timeScale));
    }

    [Fact]
    public void TheBestScoreIsKeptOnlyWhenBeaten()
    {
        Start("deku");
        PlayerPrefs.SetInt("BestScore", 3);
        // 44 frames give 4 points (44 / 11), which beats 3; after replay, 225 = 181 + 44 frames
        // give 4 again, which does not beat 9.
        Do("wait 44", "click Manager GameOver");
        Assert.Equal(4, PlayerPrefs.GetInt("BestScore"));
        PlayerPrefs.SetInt("BestScore", 9);
        Do("click Manager replay", "wait 225", "click Manager GameOver", "wait 1");
        Assert.Equal(9, PlayerPrefs.GetInt("BestScore"));
        Assert.Equal("BestScore:9", TextOf("BestScore"));
    }

    [Fact]
    public void BackgroundLayersScrollAtTheirSpeedsAndWrapAndTheCanvasFillsTheScreen()
    {
        Start("deku");
        Assert.Equal((1280f, 720f), (Get<RectTransform>("Canvas").sizeDelta.x, Get<RectTransform>("Canvas").sizeDelta.y));
        float far = GameObject.Find("bg_far").transform.position.x;
        float near = GameObject.Find("bg_near").transform.position.x;
        Do("wait 30");
        Assert.Equal(far - 5, GameObject.Find("bg_far").transform.position.x, 3);
        Assert.Equal(near - 4.5f, GameObject.Find("bg_near").transform.position.x, 3);
        Do("wait 100");
        Assert.True(GameObject.Find("bg_far").transform.position.x > 0);
    }

    [Fact]
    public void APoweredPunchDealsDoubleDamage()
    {
        Start("deku");
        GameObject plain = Spawn("enemy", -4.6f);
        Do("click Player kick 0", "wait 1");
        Assert.Equal(200, plain.GetComponent<ii>().hp);
        Start("deku");
        GameObject powered = Spawn("enemy", -4.6f);
        // A powered punch takes 40 of the 220 hp, twice the plain punch's 20.
        Do("click Player powerr", "click Player kick 0", "wait 1");
        Assert.Equal(180, powered.GetComponent<ii>().hp);
    }

    [Fact]
    public void StaminaAtZeroForcesThePowerOffAndRefillsWhileOff()
    {
        Start("uravity");
        // Within 51 powered frames stamina hits 0 and the power goes off; pressing again at 0
        // leaves it off while 30 frames refill it to 10.
        Do("click Player powerr", "wait 51");
        Assert.False(Hero.power);
        Assert.Equal("0", TextOf("stamina_text"));
        Do("click Player powerr", "wait 30");
        Assert.False(Hero.power);
        Assert.Equal("10", TextOf("stamina_text"));
        Assert.Null(GameObject.Find("uravity_power"));
    }

    [Fact]
    public void OnceTheSpawnIntervalBottomsOutSpawnsStayThatFarApart()
    {
        Open("deku");
        spawner spawn = Get<spawner>("spawner");
        spawn.ogr = 110;
        spawn.prefabs = new[] { spawn.prefabs[0] };
        Do("click muscular_spawn SetActive 0");
        var spawned = new List<int>();
        for (int frame = 0; frame < 600; frame++)
        {
            // A spawn is a frame in which the count of enemy clones rises; with ogr at 110, spawns
            // must come at least 100 frames apart.
            int before = Engine.objects.Count(o => o.name == "enemy(Clone)");
            Do("wait 1");
            if (Engine.objects.Count(o => o.name == "enemy(Clone)") > before) spawned.Add(frame);
        }
        Assert.True(spawned.Count >= 3);
        for (int i = 1; i < spawned.Count; i++) Assert.True(spawned[i] - spawned[i - 1] >= 100);
    }
}
