/*
 * Plays the example's scene one feature at a time, each test driving the game by button clicks,
 * stick input, single Engine frames and waits, then checking canvases, labels, sounds, tagged
 * objects and saved PlayerPrefs. Every class except ProGridsJob derives from Play, whose
 * constructor takes key=value strings that the tests treat as the preferences the game starts
 * with: LosingJob's Coins=10 plus the 4 coins of its round gives the 14 it checks. Program.Start
 * is called mid-test where a restart must bring saved choices back.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One short test for each thing the game does, played on the example's scene.

public class StartJob : Play
{
    /// <summary>
    /// EH=2 selects the hammer that appears as H2(Clone), just as ShopJob's Equip stores EH=1 and
    /// gets H1(Clone).
    /// </summary>
    public StartJob() : base("QualityLevel=1", "Particles=0", "Shdows=0", "Sounds=0", "EH=2", "H2=1") { }

    [Fact]
    public void SavedOptionsAreAppliedAndTheEquippedHammerStandsAtTheCentre()
    {
        Assert.True(Shown("MainCanvas"));
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        Assert.True(AudioListener.pause);
        // With particles and shadows off, neither bit 11 nor bit 13 is left in the camera's
        // culling mask. OptionsJob shows the two toggles putting both bits back.
        Assert.Equal(0, Camera.cullingMask & (1 << 11 | 1 << 13));
        Assert.Equal("H2(Clone)", Hammer.gameObject.name);
        Assert.Equal(new Vector3(0, 0.8f, 0), Hammer.transform.position);
        Click("Options");
        // The quality label does not echo the saved level: level 1 reads as 2 here.
        Assert.Equal("Quality Level (  2  )", Text("QualityLevelText"));
        Assert.Equal("Particles   (  F  )", Text("ParticlesText"));
        Assert.Equal("Shadow   (  F  )", Text("ShadowText"));
        Assert.Equal("Sound   (  F  )", Text("SoundText"));
    }
}

public class PlayJob : Play
{
    [Fact]
    public void FirstPlayShowsTheTutorialOnceThenTheRoundStarts()
    {
        // On a fresh profile the first Play click only opens the tutorial and stores FirstTime=1;
        // the second click starts the round.
        Click("Play");
        Assert.True(Shown("TetorialCanvas"));
        Assert.Equal(1, PlayerPrefs.GetInt("FirstTime"));
        Click("Play");
        Assert.True(Shown("InGameCanvas"));
        Assert.False(Shown("TetorialCanvas"));
        Assert.True(Sound("Start").source.isPlaying);
        Assert.True(Sound("SoundTrack").source.isPlaying);
        Assert.Equal(0.4f, Sound("SoundTrack").source.volume);
        Engine.Frame();
        Assert.Single(Tagged("Enemy"));
        Wait(4.1f);
        Assert.Equal(2, Tagged("Enemy").Length);
        // After the restart FirstTime is still 1, so a single Play click now goes straight to the
        // round.
        Program.Start();
        Click("Play");
        Assert.True(Shown("InGameCanvas"));
    }
}

public class MenusJob : Play
{
    [Fact]
    public void ButtonsSwitchCanvasesAndExitQuits()
    {
        Click("Shop");
        Assert.True(Shown("ShopCanvas") && !Shown("MainCanvas"));
        Click("Back");
        Click("Info");
        Assert.True(Shown("InfoCanvas") && !Shown("MainCanvas"));
        Click("Back");
        Click("Options");
        Assert.True(Shown("OptionsCanvas") && !Shown("MainCanvas"));
        Click("Back");
        Assert.True(Shown("MainCanvas") && !Shown("OptionsCanvas"));
        // Application.OpenURL here prints "Opening " and the address instead of opening it, so the
        // console is captured around the click and restored before the assert.
        var printed = new System.IO.StringWriter();
        System.IO.TextWriter console = System.Console.Out;
        System.Console.SetOut(printed);
        Click("Twitter");
        System.Console.SetOut(console);
        Assert.Contains("https://social.example/game-account", printed.ToString());
        // Application.Quit only sets Engine.quit, which is the whole effect checked.
        Click("Exit");
        Assert.True(Engine.quit);
    }
}

public class OptionsJob : Play
{
    [Fact]
    public void OptionsFlipTheirLabelsAndComeBackAtTheNextStart()
    {
        Click("Options");
        // A fresh profile shows 4. Each Quality click then steps the label 1, 2, 3 and wraps back
        // to 1.
        Assert.Equal("Quality Level (  4  )", Text("QualityLevelText"));
        foreach (string label in new[] { "1", "2", "3", "1" })
        {
            Click("Quality");
            Assert.Equal("Quality Level (  " + label + "  )", Text("QualityLevelText"));
        }
        Click("Particles");
        Click("Shadows");
        Click("Sound");
        Assert.Equal(0, Camera.cullingMask & (1 << 11 | 1 << 13));
        Assert.True(AudioListener.pause);
        Assert.Equal("Mute ( F )", GameObject.FindObjectOfType<GameSystem>().MuteText.text);
        // After the restart the labels must come back as they were left: quality 1 and all three
        // toggles off.
        Program.Start();
        Click("Options");
        Assert.Equal("Quality Level (  1  )", Text("QualityLevelText"));
        Assert.Equal("Particles   (  F  )", Text("ParticlesText"));
        Assert.Equal("Shadow   (  F  )", Text("ShadowText"));
        Assert.Equal("Sound   (  F  )", Text("SoundText"));
        // Toggling a second time restores both culling bits and unpauses the listener.
        Click("Particles");
        Click("Shadows");
        Click("Sound");
        Assert.Equal(1 << 11 | 1 << 13, Camera.cullingMask & (1 << 11 | 1 << 13));
        Assert.False(AudioListener.pause);
        Assert.Equal("Sound   (  T  )", Text("SoundText"));
    }
}

public class PauseJob : Play
{
    [Fact]
    public void PauseStopsTimeAndLowersTheMusicUntilResumed()
    {
        Round();
        EnemyScript enemy = Spawn(0);
        Click("Pause");
        // While paused, Engine.Frame adds 0 × Step to Time.time. Three seconds of frames therefore
        // leave the enemy at its place, x = 2.5, and fire no timers.
        Wait(3);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("PuaseCanvas"));
        Assert.Equal(0.2f, Sound("SoundTrack").source.volume);
        Assert.Equal(2.5f, enemy.transform.position.x);
        Click("Resume");
        // After resuming, 2.5 seconds is one hop: x goes from 2.5 to 2, the same 0.5 step that
        // EnemyWavesJob's 1.25 factor undoes.
        Wait(2.5f);
        Assert.False(Shown("PuaseCanvas"));
        Assert.Equal(0.4f, Sound("SoundTrack").source.volume);
        Assert.Equal(2f, enemy.transform.position.x);
    }
}

public class EnemyWavesJob : Play
{
    [Fact]
    public void EnemiesSpawnAtThePlacesAndHopTowardTheCentre()
    {
        Click("Play");
        Click("Play");
        Wait(2.6f);
        Vector3[] places = UnityEngine.Object.FindObjectOfType<EnemySpowner>().Place.Select(p => p.transform.position).ToArray();
        Vector3 first = Tagged("Enemy").Single().transform.position;
        // Undoing the first hop: an enemy at x + z = ±2 started at ±2.5, for example (0, y, -2) ×
        // 1.25 gives back (0, y, -2.5). The y stays as it is because the hop is undone only in x
        // and z.
        Vector3 start = new Vector3(first.x * 1.25f, first.y, first.z * 1.25f);
        Assert.Equal(2f, Mathf.Abs(first.x + first.z));
        Assert.Contains(start, places);
        Wait(1.5f);
        Vector3 second = Tagged("Enemy")[1].transform.position;
        Assert.Contains(second, places);
        Assert.NotEqual(start, second);
        GameSystem game = Game;
        // Setting DifficultyScore on the game and running one frame is enough for Difficulty to
        // raise its level and retune the enemy prefab, the spawner and the soundtrack pitch.
        game.DifficultyScore = 12;
        Engine.Frame();
        Assert.Equal(1, UnityEngine.Object.FindObjectOfType<Difficulty>().Level);
        Assert.Equal(1.7f, UnityEngine.Object.FindObjectOfType<Difficulty>().EnemyPrefap.GetComponent<EnemyScript>().StipTime);
        Assert.Equal(3.4f, UnityEngine.Object.FindObjectOfType<EnemySpowner>().SpawnTime);
        Assert.Equal(1.01f, Sound("SoundTrack").source.pitch);
    }
}

public class ChargeJob : Play
{
    [Fact]
    public void LoadChargesTheStickAimsAndFireSwingsUntilLanding()
    {
        Round();
        Program.Stick(1, 1);
        Click("Load");
        Wait(Charge(3));
        Assert.Equal("3", Text("Num"));
        Assert.Equal(0.35f, Sound("falling").pitch, 3);
        OriginalHammerControl hammer = Hammer;
        Assert.True(hammer.U2.activeSelf && !hammer.U3.activeSelf && hammer.H3.activeSelf && !hammer.H2.activeSelf);
        Click("Fire");
        Wait(0.2f);
        Assert.Equal("Rotating", hammer.State);
        Assert.True(hammer.H3.transform.position.x > 1);
        // Load during a swing must not raise the hammer again: Up stays false, and the swing runs
        // on to normal with its rotation's x and z back to zero.
        Click("Load");
        Assert.False(hammer.Up);
        Wait(0.5f);
        Assert.Equal("normal", hammer.State);
        Assert.Equal(0, hammer.transform.rotation.x + hammer.transform.rotation.z);
        Assert.False(hammer.H3.activeSelf);
        // Fire without a new Load is checked to leave Rot false.
        Click("Fire");
        Wait(0.3f);
        Assert.False(hammer.Rot);
    }
}

public class SmashJob : Play
{
    [Fact]
    public void AHeadThatMeetsAnEnemyKillsItForACoinAndComboPlusOnePoints()
    {
        Round();
        Spawn(2);
        Swing(-1, 1, Charge(4));
        Wait(0.7f);
        Assert.Empty(Tagged("Enemy"));
        // The first kill pays 1 coin and 1 point, shown as the "+1" popup, and the combo label
        // becomes 2.
        Assert.Equal(1, Game.Coins);
        Assert.Equal(1, Game.Score);
        Assert.Equal("+1", GameObject.FindObjectOfType<ScoreEffect>().Popup.text);
        Assert.NotNull(GameObject.Find("SmashedEnemy(Clone)"));
        Assert.Equal("2", Text("Combo"));
        // The second, stronger swing has no enemy left. It is checked to smash RoadBlock2 and to
        // leave ComboLevel under 20.
        Swing(-1, 1, Charge(5));
        Wait(0.7f);
        Assert.True(GameObject.Find("RoadBlock2").GetComponent<RoadBlock>().Smashed.activeSelf);
        Assert.True(Combo.ComboLevel < 20);
    }
}

public class ComboAndPowerJob : Play
{
    [Fact]
    public void FullPowerSendsFourTornadosThatBurnEnemiesAndHoldSpawning()
    {
        Round();
        EnemyScript enemy = Spawn(1);
        // One incCombo(240, 10) call is enough for the label to read 3 and the bar to stand near
        // half full after a frame.
        Combo.incCombo(240, 10);
        Engine.Frame();
        Assert.Equal("3", Text("Combo"));
        Assert.Equal(0.5f, Combo.ComboBar.value, 1);
        Wait(1);
        Assert.InRange(Combo.ComboLevel, 242, 244);
        // The camera's resting position is taken before Power so that the later check can see the
        // camera moved away from it.
        Vector3 rest = Camera.transform.position;
        Click("Power");
        Assert.Equal(4, Tagged("FireTornedo").Length);
        Assert.True(Sound("FireStorm").source.isPlaying);
        Assert.False(Game.Playing);
        Wait(0.5f);
        Assert.NotEqual(rest, Camera.transform.position);
        // Relies on UnityEngine.Object's == treating a destroyed object as null while the test
        // still holds the reference.
        Assert.True(enemy == null);
        Assert.Equal(1, Game.Coins);
        Assert.NotNull(GameObject.Find("BurningEnemy(Clone)"));
        Assert.Equal("0%", Text("PowerLevel"));
        // Playing is off right after Power and back on by 3.6 seconds after it.
        Wait(3.1f);
        Assert.True(Game.Playing);
    }
}

public class DoubleSidedJob : Play
{
    public DoubleSidedJob() : base("EH=2") { }

    [Fact]
    public void TheHammerSwingsBackOnceAndTwoKillsPayTheDoubleKill()
    {
        Round();
        Spawn(0);
        Spawn(1);
        // With Speed set to 1, the two kills land in separate checks: one enemy is left at 0.6 s
        // while the hammer is still Rotating, and none are left at 1.6 s.
        Hammer.Speed = 1;
        Swing(1, 1, Charge(4));
        Wait(0.6f);
        Assert.Single(Tagged("Enemy"));
        Assert.Equal("Rotating", Hammer.State);
        Wait(1);
        Assert.Empty(Tagged("Enemy"));
        // Two kills in one swing pay 4 coins, where the single kills in the other tests pay 1, and
        // the DoubleKillEffect appears.
        Assert.Equal(4, Game.Coins);
        Assert.NotNull(GameObject.Find("DoubleKillEffect(Clone)"));
        Assert.Equal("normal", Hammer.State);
        float combo = Combo.ComboLevel;
        Assert.True(combo > 250);
        // A swing with no enemy left is checked to cut the combo by more than 120 from the level
        // the double kill reached.
        Swing(1, 1, Charge(4));
        Wait(1.6f);
        Assert.True(Combo.ComboLevel < combo - 120);
    }
}

public class ThunderJob : Play
{
    public ThunderJob() : base("EH=3") { }

    [Fact]
    public void TheBoltFriesWhatStandsWhereItStrikesAndIsUsedUpByAShield()
    {
        Round();
        Spawn(3);
        Swing(1, -1, Charge(4));
        // Aiming at (1, -1) sets the strike point to (0, 0, -2.5), and the enemy from Spawn(3) is
        // fried by it.
        Assert.Equal(new Vector3(0, 0, -2.5f), Hammer.HitPosition);
        Wait(0.6f);
        Assert.Empty(Tagged("Enemy"));
        Assert.NotNull(GameObject.Find("FriedEnemy(Clone)"));
        Assert.Equal(1, Game.Coins);
        // The second argument, 100, gives the enemy a shield, as the Armed and BrokenShield checks
        // show. The bolt is spent on the shield: the enemy lives and no Thunder object remains.
        EnemyScript shielded = Spawn(3, 100);
        Swing(1, -1, Charge(4));
        Wait(0.1f);
        Assert.False(shielded.Armed);
        Assert.True(shielded != null);
        Assert.Empty(Tagged("Thunder"));
        Assert.NotNull(GameObject.Find("BrokenShield(Clone)"));
    }
}

public class MortarJob : Play
{
    public MortarJob() : base("EH=4") { }

    [Fact]
    public void TheBallArcsToTheTargetAndSmashesWhatItLandsOnShotAfterShot()
    {
        Round();
        EnemyScript shielded = Spawn(0, 100);
        shielded.StipTime = 100;
        Swing(1, 1, Charge(4) / 2);
        Wait(0.5f);
        Transform ball = GameObject.Find("MortarBall(Clone)").transform;
        // Half a second in, the ball is above 1.9 and past x = 1, on its arc toward the enemy of
        // Spawn(0), which PauseJob shows standing at x = 2.5.
        Assert.True(ball.position.y > 1.9f && ball.position.x > 1);
        Wait(1);
        // The first shell only breaks the shield. The second kills and pays the one coin.
        Assert.False(shielded.Armed);
        Assert.NotNull(GameObject.Find("BrokenShield(Clone)"));
        Swing(1, 1, Charge(4) / 2);
        Wait(1.5f);
        Assert.True(shielded == null);
        Assert.Equal(1, Game.Coins);
        Assert.NotNull(GameObject.Find("SmashedEnemy(Clone)"));
        Spawn(1).StipTime = 100;
        // A third shot kills the unshielded enemy in one hit, bringing the coins to 2.
        Swing(-1, -1, Charge(4) / 2);
        Wait(1.5f);
        Assert.Empty(Tagged("Enemy"));
        Assert.Equal(2, Game.Coins);
    }
}

public class PortalJob : Play
{
    public PortalJob() : base("EH=5") { }

    [Fact]
    public void AnEnemyStandingInThePortalGoesOutAtTheScenePortal()
    {
        Round();
        EnemyScript enemy = Spawn(0);
        Wait(2.6f);
        enemy.StipTime = 100;
        Assert.Equal("Waiting", enemy.State);
        Combo.incCombo(200, 0);
        Swing(1, 1, Charge(3));
        Wait(0.6f);
        Assert.True(enemy == null);
        Assert.NotNull(GameObject.Find("PortaledOutEnemy(Clone)"));
        // The Portal object exists right after the kill and is gone two seconds later.
        Assert.NotNull(GameObject.Find("Portal(Clone)"));
        Assert.Equal(1, Game.Coins);
        Assert.Equal("7%", Text("PowerLevel"));
        Wait(2);
        Assert.Null(GameObject.Find("Portal(Clone)"));
        float entered = Combo.ComboLevel;
        Assert.True(entered > 250);
        // As in DoubleSidedJob, a later swing with no enemy costs the combo more than 120.
        Swing(1, 1, Charge(3));
        Wait(2.7f);
        Assert.True(Combo.ComboLevel < entered - 120);
    }
}

public class LosingJob : Play
{
    public LosingJob() : base("Coins=10", "High=2") { }

    [Fact]
    public void AnEnemyAtTheCentreBreaksTheWallAndLosesTheRoundOnce()
    {
        Round();
        Spawn(0);
        // Score 3 beats the saved High of 2, so newHigh shows and High becomes 3. The 4 round
        // coins are added once to the saved 10, giving 14, and the extra second checks that they
        // are not added again.
        Game.Score = 3;
        Game.Coins = 4;
        Wait(9);
        Assert.Equal("Lost", Game.state);
        Assert.False(Camera.orthographic);
        // From here each Engine.Frame adds only half a step to Time.time, so game timers run at
        // half speed while the loss plays out.
        Assert.Equal(0.5f, Time.timeScale);
        Assert.Equal(0.85f, Sound("SoundTrack").source.pitch);
        Wait(3);
        Assert.True(Shown("DestroyedWall") && !Shown("Wall"));
        Assert.True(Shown("LoseCanvas") && Shown("X2"));
        Assert.True(Shown("newHigh"));
        Assert.Equal(3, PlayerPrefs.GetInt("High"));
        Assert.Equal(14, PlayerPrefs.GetInt("Coins"));
        Assert.Empty(Tagged("Hammer"));
        Wait(1);
        Assert.Equal(14, PlayerPrefs.GetInt("Coins"));
        Click("Retry");
        // Engine.Frame ends by building any level queued through Application.LoadLevel, so the
        // fresh round is checked after one frame, with timeScale back to 1.
        Engine.Frame();
        Assert.Equal("playing", Game.state);
        Assert.True(Shown("MainCanvas") && Shown("Wall"));
        Assert.Equal(1, Time.timeScale);
    }
}

public class RewardedAdJob : Play
{
    public RewardedAdJob() : base("Coins=10") { }

    [Fact]
    public void AWatchedAdDoublesTheRoundsCoinsAndHidesTheButton()
    {
        Round();
        Spawn(0);
        Game.Coins = 4;
        Wait(11.5f);
        // X2 doubles the round's 4 coins to 8 and saves the extra 4 as well: 10 + 4 at the loss,
        // plus 4 more, gives 18.
        Click("X2");
        Assert.Equal(8, Game.Coins);
        Assert.Equal(18, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("8", Text("YourCoinsText"));
        Assert.False(Shown("X2"));
    }
}

public class ShopJob : Play
{
    public ShopJob() : base("Coins=250") { }

    [Fact]
    public void BrowseBuyEquipAndClear()
    {
        Click("Shop");
        Click("Hammers");
        // The 250 starting coins read as "250c", and while browsing hammers the camera mask holds
        // bit 9 alone.
        Assert.Equal("250c", Text("CoinsText"));
        Assert.Equal(1 << 9, Camera.cullingMask);
        Click("Left");
        Assert.Equal("Hammer", Text("ItemName"));
        Click("Right");
        Assert.Equal("Axe", Text("ItemName"));
        Assert.Equal("speed : 2.2", Text("ItemSpeed"));
        Assert.Equal("Buy (100 c)", Text("Price"));
        // One frame lets the display switch from Show0 to Show1 for the Axe and turn the
        // HammersShower.
        Engine.Frame();
        Assert.True(Shown("Show1") && !Shown("Show0"));
        Assert.NotEqual(Quaternion.identity, GameObject.Find("HammersShower").transform.rotation);
        // Buying sets H1 to 1 and takes the 100 price: 250 - 100 = 150.
        Click("Buy");
        Assert.Equal(1, PlayerPrefs.GetInt("H1"));
        Assert.Equal(150, PlayerPrefs.GetInt("Coins"));
        // After a buy the hammers canvas hides and the camera size drops from 3 to 2.4. Both are
        // back after two seconds.
        Engine.Frame();
        Assert.False(Shown("HammersCanvas"));
        Assert.Equal(2.4f, Camera.orthographicSize);
        Wait(2);
        Assert.True(Shown("HammersCanvas"));
        Assert.Equal(3, Camera.orthographicSize);
        // Equip stores EH=1, and after a frame exactly one hammer, H1(Clone), stands in the scene.
        Click("Equip");
        Engine.Frame();
        Assert.Equal("H1(Clone)", Hammer.gameObject.name);
        Assert.Single(Tagged("Hammer"));
        Assert.Equal(1, PlayerPrefs.GetInt("EH"));
        for (int i = 0; i < 9; i++) Click("Right");
        Assert.Equal("Double Axe", Text("ItemName"));
        // With 150 coins the Double Axe is not bought: H7 stays 0 and the label stays at 150c.
        Click("Buy");
        Assert.Equal(0, PlayerPrefs.GetInt("H7"));
        Assert.Equal("150c", Text("CoinsText"));
        // Clear resets the owned flag H1 to 0 and sets the saved coins to 600.
        Click("Clear");
        Assert.Equal(0, PlayerPrefs.GetInt("H1"));
        Assert.Equal(600, PlayerPrefs.GetInt("Coins"));
    }
}

public class CoinCounterJob : Play
{
    [Fact]
    public void TheDigitsShowTheRoundsCoins()
    {
        Round();
        // For 47 coins, Digit1 shows the units with only its num[7] on, and Digit2 shows the tens
        // with num[4].
        Game.Coins = 47;
        Engine.Frame();
        Assert.True(Shown("Digit1") && GameObject.Find("Digit1").GetComponent<Number>().num[7].activeSelf);
        Assert.Equal(1, GameObject.Find("Digit1").GetComponent<Number>().num.Count(n => n.activeSelf));
        Assert.True(GameObject.Find("Digit2").GetComponent<Number>().num[4].activeSelf);
    }
}

public class BirdsJob : Play
{
    [Fact]
    public void ABirdFliesAcrossEveryBirdTimerAndIsGonePastTheSquare()
    {
        // The first bird is there by 8.1 seconds and flies toward -x. By 16.6 seconds a second
        // bird has come, and by 24.6 the first is destroyed.
        Wait(8.1f);
        Transform bird = GameObject.Find("Bird(Clone)").transform;
        Vector3 start = bird.position;
        Wait(1);
        Assert.True(bird.position.x < start.x);
        Wait(7.5f);
        Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<Bird>().Length);
        Wait(8);
        Assert.True(bird == null);
    }
}

public class PrototypeHammerJob : Play
{
    [Fact]
    public void LoadChargesFireSwingsTowardTheStickAndGroundResets()
    {
        // The hammer is built by hand: twelve empty children one unit above its pivot take the
        // part slots, so a swing shows up as a change in a part's world position.
        var hammer = new GameObject("Prototype").AddComponent<HammerTestScript>();
        var parts = new GameObject[12];
        for (int i = 0; i < parts.Length; i++)
        {
            parts[i] = new GameObject("Part" + i);
            parts[i].transform.SetParent(hammer.transform, false);
            parts[i].transform.localPosition = Vector3.up;
        }
        hammer.H1 = parts[0]; hammer.H2 = parts[1]; hammer.H3 = parts[2]; hammer.H4 = parts[3]; hammer.H5 = parts[4];
        hammer.U0 = parts[5]; hammer.U1 = parts[6]; hammer.U2 = parts[7]; hammer.U3 = parts[8]; hammer.U4 = parts[9];
        hammer.trail = parts[10];
        hammer.num = parts[11];
        // The number part needs a Text component to receive the charge count, which reads "2"
        // after Charge(2).
        parts[11].AddComponent<UnityEngine.UI.Text>();
        hammer.Speed = 1;
        // The stick is held at (-1, -1) before firing, and the swing then carries H2 past x = -0.5
        // toward it.
        Program.Stick(-1, -1);
        hammer.LoadHammer();
        Wait(Charge(2));
        Assert.True(hammer.H2.activeSelf && hammer.U1.activeSelf && !hammer.U2.activeSelf);
        Assert.Equal("2", parts[11].GetComponent<UnityEngine.UI.Text>().text);
        hammer.FireHammer();
        Wait(0.2f);
        Assert.True(hammer.H2.transform.position.x < -0.5f);
        // Setting State to Ground by hand and running one frame checks the reset: identity
        // rotation and the charge part hidden.
        hammer.State = "Ground";
        Engine.Frame();
        Assert.Equal(Quaternion.identity, hammer.transform.rotation);
        Assert.False(hammer.H2.activeSelf);
    }
}

public class ProGridsJob
{
    [Fact]
    public void AxisMasksSnapUnitsAndExtensions()
    {
        var v = new Vector3(3, 4, 5);
        // InverseAxisMask with NegX zeroes x, while AxisMask with Z keeps only z. An undefined
        // Axis value, 42, passes the vector through unchanged.
        Assert.Equal(new Vector3(0, 4, 5), ProGrids.pg_Enum.InverseAxisMask(v, ProGrids.Axis.NegX));
        Assert.Equal(new Vector3(0, 0, 5), ProGrids.pg_Enum.AxisMask(v, ProGrids.Axis.Z));
        Assert.Equal(v, ProGrids.pg_Enum.AxisMask(v, (ProGrids.Axis)42));
        // A foot is 0.3048 m and a yard is 0.9144 m.
        Assert.Equal(0.3048f, ProGrids.pg_Enum.SnapUnitValue(ProGrids.SnapUnit.Foot));
        Assert.Equal(0.9144f, ProGrids.pg_Enum.SnapUnitValue(ProGrids.SnapUnit.Yard));
        // 3 + 4 + 5 = 12.
        Assert.Equal(12, ProGrids.PGExtensions.Sum(v));
        var a = new GameObject("A").transform;
        Assert.True(ProGrids.PGExtensions.Contains(new[] { new GameObject("B").transform, a }, a));
        Assert.False(ProGrids.PGExtensions.Contains(new Transform[0], a));
        // A camera on a fresh GameObject sits at the origin. (1, 1, 5) is in front of it, (0, 0,
        // -5) behind it, and (20, 0, 5) far off to the side at the same depth.
        Camera cam = new GameObject("Cam").AddComponent<Camera>();
        Assert.True(ProGrids.PGExtensions.InFrustum(cam, new Vector3(1, 1, 5)));
        Assert.False(ProGrids.PGExtensions.InFrustum(cam, new Vector3(0, 0, -5)));
        Assert.False(ProGrids.PGExtensions.InFrustum(cam, new Vector3(20, 0, 5)));
    }
}
