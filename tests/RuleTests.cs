/*
 * Rule tests built on Play: xUnit makes a new instance per test, so each test starts a fresh game
 * through Play's constructor, whose saved lines (such as "EH=3") seed PlayerPrefs. Each test
 * drives the game only through clicks, waits, frames and direct field settings, then checks one
 * rule of spawning, charging, strikes, combo, difficulty, shields or axes.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules that the jobs rest on.

public class SpawnerRules : Play
{
    [Fact]
    public void NoPlaceComesTwiceInARowAndEveryPlaceComes()
    {
        // Two Play clicks reach a round as Round does, but the spawner stays enabled here.
        Click("Play");
        Click("Play");
        // A 0.05 s spawn time gives many spawns within 120 frames, enough for the count check
        // below.
        UnityEngine.Object.FindObjectOfType<EnemySpowner>().SpawnTime = 0.05f;
        var seen = new HashSet<GameObject>();
        var places = new List<Vector3>();
        for (int frame = 0; frame < 120; frame++)
        {
            Engine.Frame();
            // HashSet.Add is true only the first time an object is seen, so each enemy's position
            // is recorded once, when it first appears.
            foreach (GameObject enemy in Tagged("Enemy").Where(seen.Add))
                places.Add(enemy.transform.position);
        }
        Assert.True(places.Count > 30);
        for (int i = 1; i < places.Count; i++)
            Assert.NotEqual(places[i - 1], places[i]);
        // Exactly four distinct positions are expected, one per spawn place.
        Assert.Equal(4, places.Distinct().Count());
    }
}

public class ChargeRules : Play
{
    [Fact]
    public void TheLevelFollowsTheChargeTimeOneStepEachAndStaysAtFive()
    {
        Round();
        Click("Load");
        OriginalHammerControl hammer = Hammer;
        GameObject[] heads = { hammer.H1, hammer.H2, hammer.H3, hammer.H4, hammer.H5 };
        // Waits add up to the Charge times: 0.1 s gives level 1, 0.3 s level 2, up to 0.9 s for
        // level 5; a further second must leave it at 5.
        foreach ((float wait, int level) in new[] { (0.1f, 1), (0.2f, 2), (0.2f, 3), (0.2f, 4), (0.2f, 5), (1f, 5) })
        {
            Wait(wait);
            // With a single active head at index i, the product is 1 × (i + 1); for example, only
            // H3 active gives 3.
            Assert.Equal(level, heads.Count(h => h.activeSelf) * (System.Array.FindIndex(heads, h => h.activeSelf) + 1));
        }
    }
}

public class ThunderRules : Play
{
    public ThunderRules() : base("EH=3") { }

    [Fact]
    public void TheStrikeLandsHalfAUnitPlusHalfAUnitPerLevelAlongTheChosenRoad()
    {
        Round();
        var expected = new[] { new Vector3(1, 0, 0), new Vector3(0, 0, -1), new Vector3(-1, 0, 0), new Vector3(0, 0, 1) };
        // Sticks go in the same order as expected: (1, 1) aims +x, (1, -1) -z, (-1, -1) -x, (-1,
        // 1) +z.
        var sticks = new[] { (1, 1), (1, -1), (-1, -1), (-1, 1) };
        for (int i = 0; i < 4; i++)
        {
            int level = i + 1;
            Swing(sticks[i].Item1, sticks[i].Item2, Charge(level));
            // For example, i = 3 is level 4, so the hit lands at (0, 0, 0.5 + 2) = (0, 0, 2.5).
            Assert.Equal(expected[i] * (0.5f + 0.5f * level), Hammer.HitPosition);
            // The newest Thunder object must sit where the hammer hit.
            Assert.Equal(Hammer.HitPosition, Tagged("Thunder").Last().transform.position);
        }
    }
}

public class ComboRules : Play
{
    [Fact]
    public void TheComboStepsEveryHundredAndStaysWithinOneToSix()
    {
        Round();
        Combo combo = Combo;
        combo.incCombo(1000, 0.7f);
        Wait(0.04f);
        Assert.InRange(combo.ComboLevel, 519, 520);
        Assert.Equal("6", Text("Combo"));
        Assert.Equal(250, combo.GetComponent<UnityEngine.UI.Text>().fontSize);
        Assert.Equal("7%", Text("PowerLevel"));
        Assert.False(Shown("Power"));
        combo.ClearCombo();
        Engine.Frame();
        Assert.Equal("4", Text("Combo"));
        // After six more clears, the level is expected to end at 10, shown as "1".
        for (int i = 0; i < 6; i++) combo.ClearCombo();
        Wait(0.04f);
        Assert.Equal(10, combo.ComboLevel);
        Assert.Equal("1", Text("Combo"));
        // A power of 9.3 swaps the percentage text for the Power object.
        combo.incCombo(0, 9.3f);
        Engine.Frame();
        Assert.True(Shown("Power") && !Shown("PowerLevel"));
    }
}

public class DifficultyRules : Play
{
    [Fact]
    public void KillsCountNineTenthsAndPointsOneTenthAndTheLevelStopsAtTheLastEntry()
    {
        Round();
        Difficulty difficulty = UnityEngine.Object.FindObjectOfType<Difficulty>();
        // By the test name's weighting, 0.9 × 20 + 0.1 × 100 = 28, which is expected to give level
        // 2.
        Game.DifficultyScore = 20;
        Game.Score = 100;
        Engine.Frame();
        Assert.Equal(2, difficulty.Level);
        Assert.Equal(20, difficulty.EnemyPrefap.GetComponent<EnemyScript>().ArmedPer);
        // A score far past the table keeps level 4, the last entry.
        Game.DifficultyScore = 1000;
        Engine.Frame();
        Assert.Equal(4, difficulty.Level);
        Assert.Equal(0.25f, difficulty.EnemyPrefap.GetComponent<EnemyScript>().moveTime);
        Assert.Equal(1.8f, UnityEngine.Object.FindObjectOfType<EnemySpowner>().SpawnTime);
        Assert.Equal(1.04f, Sound("SoundTrack").pitch, 3);
    }
}

public class ShieldRules : Play
{
    [Fact]
    public void AShieldTakesTheFirstBlowAndEndsTheSwing()
    {
        Round();
        // A chance of 100 in 100 makes the shield certain.
        EnemyScript enemy = Spawn(0, 100);
        enemy.StipTime = 100;
        Assert.True(enemy.Arms2.activeSelf);
        Swing(1, 1, Charge(4));
        // 0.7 s lets the swing finish before checking.
        Wait(0.7f);
        Assert.True(enemy != null);
        Assert.False(enemy.Armed || enemy.Arms2.activeSelf);
        Assert.NotNull(GameObject.Find("BrokenShield(Clone)"));
        Assert.Equal("normal", Hammer.State);
        Assert.Equal(0, Game.Coins);
        // The second blow meets no shield, so it kills the enemy for one coin.
        Swing(1, 1, Charge(4));
        Wait(0.7f);
        Assert.True(enemy == null);
        Assert.Equal(1, Game.Coins);
    }
}

public class AxeRules : Play
{
    public AxeRules() : base("EH=1") { }

    [Fact]
    public void AnAxeCutsTheEnemyForOneOrTwoCoinsAndShowsTheAxedRoadBlock()
    {
        Round();
        // Speed 1 is what the Charge timings assume.
        Hammer.Speed = 1;
        // Place 1 is -x, the road that the stick (-1, -1) picks.
        Spawn(1);
        Swing(-1, -1, Charge(4));
        Wait(0.7f);
        Assert.Empty(Tagged("Enemy"));
        Assert.NotNull(GameObject.Find("AxedEnemy(Clone)"));
        Assert.InRange(Game.Coins, 1, 2);
        // Each coin earned has its own Coin object.
        Assert.Equal(Game.Coins, UnityEngine.Object.FindObjectsOfType<Coin>().Length);
        // A level 5 swing down the now empty road reaches RoadBlock1.
        Swing(-1, -1, Charge(5));
        Wait(0.7f);
        RoadBlock block = GameObject.Find("RoadBlock1").GetComponent<RoadBlock>();
        Assert.True(block.Axed.activeSelf && !block.Smashed.activeSelf);
        Assert.False(block.GetComponent<Renderer>().enabled);
    }
}
