/*
 * Xunit facts that play the game through Host.Command, then check the objects in Engine.objects
 * and the fields of the GameManager. Each test gets a new class instance, whose constructor
 * reloads the menu; this empties the scene and resets the frame count, but does not reset
 * Application.quitRequested. Tagged sees only active scene objects, so templates never count.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    public GameTests() => Host.Begin();

    /// <summary>
    /// Only the last command's output is returned, because each later one overwrites it.
    /// </summary>
    static string Run(params string[] lines)
    {
        string shown = null;
        foreach (string line in lines) shown = Host.Command(line);
        return shown;
    }
    static GameObject[] Tagged(string tag) => Engine.objects.Where(g => g.activeSelf && g.tag == tag).ToArray();
    static GameObject Named(string name) => Engine.objects.First(g => g.name == name);
    static GameManager Gm => Named("gamemanager").GetComponent<GameManager>();

    [Fact]
    public void PlayLoadsTheGame() => Assert.StartsWith("game | frame 0 |", Run("press play"));

    [Fact]
    public void ExitQuits()
    {
        Run("press exit");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void RewardIsGrantedOnceThenSaidGiven()
    {
        Assert.EndsWith("Here is your daily reward of happiness!", Run("press reward"));
        Assert.EndsWith("You already got your daily reward of happiness!", Run("press reward"));
    }

    [Fact]
    public void SpawnersLayOutAHundredEach()
    {
        Assert.Contains("monsters 100 obstacles 200 gates 100 powerups 100", Run("press play"));
        // Every monster1 copy sits at y -2.1 and every monster2 copy at 2, and both kinds appear.
        Assert.All(Tagged("monster"), m => Assert.Equal(m.name == "monster1" ? -2.1f : 2f, m.transform.position.y));
        Assert.Equal(2, Tagged("monster").Select(m => m.name).Distinct().Count());
        // Gates lie at x 0, 10, ..., 990, in Engine.objects order.
        Assert.Equal(Enumerable.Range(0, 100).Select(i => i * 10f), Tagged("score").Select(g => g.transform.position.x));
        Assert.All(Tagged("death"), o => Assert.InRange(System.Math.Abs(o.transform.position.y), 4f, 5f));
        Assert.Equal(Enumerable.Range(0, 100).Select(i => new Vector2(i * 30, 3)), Tagged("powerup").Select(g => g.transform.position));
    }

    [Fact]
    public void ObjectsScrollLeftAndTheBackgroundLoops()
    {
        Run("press play", "frames 501");
        // At -0.04 a frame, 501 frames move the first gate 20.04 left. The first tile, also at
        // -20.04 by then, has been moved 40 ahead to 19.96, and the second sits at 20 - 20.04.
        Assert.Equal(-20.04f, Tagged("score")[0].transform.position.x, 2);
        float[] tiles = Engine.objects.Where(g => g.name == "background").Select(g => g.transform.position.x).ToArray();
        Assert.Equal(19.96f, tiles[0], 2);
        Assert.Equal(-0.04f, tiles[1], 2);
    }

    [Fact]
    public void GarbageDestroysWhatEntersIt()
    {
        // After 972 frames the first gate is at -38.88, and |-38.88 + 40| x 2 = 2.24 is not under
        // 2 + 0.2. One frame later it is at -38.92, gives 2.16, overlaps the garbage box and is
        // destroyed; both tiles remain.
        Run("press play", "frames 972");
        Assert.Equal(100, Tagged("score").Length);
        Run("frames 1");
        Assert.Equal(99, Tagged("score").Length);
        Assert.Equal(2, Engine.objects.Count(g => g.name == "background"));
    }

    [Fact]
    public void TwoOverlappingMonstersDestroyThemselves()
    {
        // The first hit leaves a monster on the player; the second moves the next one onto the
        // same spot, and both are expected gone.
        Run("press play", "frames 1", "hit monster");
        int before = Tagged("monster").Length;
        Run("hit monster");
        Assert.Equal(before - 2, Tagged("monster").Length);
    }

    [Fact]
    public void FireAndJumpPushThePlayerUp()
    {
        Run("press play", "click");
        Rigidbody2D body = Named("player").GetComponent<Rigidbody2D>();
        Assert.Equal(6f, body.velocity.y, 3);
        Named("player").GetComponent<player>().Jump();
        Assert.Equal(12f, body.velocity.y, 3);
    }

    [Fact]
    public void SpaceSpawnsAHealAtTheFirePoint()
    {
        Run("press play", "space");
        Assert.Equal(new Vector2(-4, 0), Tagged("heal").Single().transform.position);
    }

    [Fact]
    public void AScoreGateAddsAPoint()
    {
        Assert.Contains("score \"Score: 1\"", Run("press play", "hit score"));
        Assert.Equal(1, Gm.score);
    }

    [Fact]
    public void MonsterHitsSetSpeedAndSymptomAndTheFifthEndsTheGame()
    {
        Run("press play");
        string[] symptoms = { "Redness", "Fever", "drainage", "pain" };
        for (int i = 1; i <= 4; i++)
        {
            Run("hit monster");
            Assert.Equal(i, Gm.infection);
            // Scroll speed starts at -2 and drops by one per infection; the fifth hit shows the
            // game-over image and switches the player off.
            Assert.Equal(-2f - i, Gm.scrollspeed);
            Assert.Contains(symptoms[i - 1], Gm.learning.text);
            Assert.False(Gm.over.enabled);
        }
        Run("hit monster");
        Assert.True(Gm.over.enabled);
        Assert.False(Named("player").activeSelf);
    }

    [Fact]
    public void AnObstacleEndsTheGameWithTheFinalScore()
    {
        Assert.Contains("over shown", Run("press play", "hit score", "hit death"));
        Assert.Equal("Score: 1", Gm.finscoretxt.text);
        Assert.True(Named("again").activeSelf && Named("menu").activeSelf);
        Assert.False(Named("player").activeSelf);
    }

    [Fact]
    public void AgainReloadsTheGameAndMenuLoadsTheMenu()
    {
        // Until the game is over, again is inactive, so press reports it missing.
        Assert.StartsWith("no button again", Run("press play", "press again"));
        Assert.Contains("over hidden", Run("hit death", "press again"));
        Assert.True(Named("player").activeSelf);
        Assert.StartsWith("main", Run("hit death", "press menu"));
    }

    [Fact]
    public void APowerupHealsOnce()
    {
        Run("press play", "hit monster", "hit monster", "hit powerup");
        // Two monster hits then a powerup: infection falls from 2 to 1 and speed from -4 to -3,
        // heart becomes 1, and one of the 100 powerups is used.
        Assert.Equal((1, -3f, 1, 99), (Gm.infection, Gm.scrollspeed, Gm.heart, Tagged("powerup").Length));
        Assert.Equal("Keep clean using clean water and a wash cloth.", Gm.learning.text);
        Run("frames 20");
        Assert.Equal((1, -3f), (Gm.infection, Gm.scrollspeed));
        Run("hit powerup");
        Assert.Equal(0, Gm.infection);
        Assert.Equal("Apply an antibiotic ointment such as polysporin.", Gm.learning.text);
    }

    [Fact]
    public void InfectionSpeedsUpTheScrolling()
    {
        Run("press play", "frames 1");
        Transform gate = Tagged("score")[0].transform;
        float x = gate.position.x;
        Run("frames 1");
        // -2 x 0.02 gives -0.04 a frame; three hits make the speed -5, giving -0.1.
        Assert.Equal(-0.04f, gate.position.x - x, 3);
        Run("hit monster", "hit monster", "hit monster");
        x = gate.position.x;
        Run("frames 1");
        Assert.Equal(-0.1f, gate.position.x - x, 3);
    }
}
