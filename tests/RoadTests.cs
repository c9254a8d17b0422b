/*
 * Drives the play scene with the same command lines as the menu tests and checks the car, the
 * traffic and the road sections through transforms, rigidbodies, the score and the captured
 * output. Frames advance only on "run", so each expected value is checked after a stated number of
 * frames. "enter", "exit" and "hit" act as collider events between two named objects, and some
 * tests move a transform by hand to set up a case before the next frame.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class RoadTests : Play
{
    /// <summary>
    /// Looked up on each use, so it follows the current Player object rather than holding a stale
    /// one.
    /// </summary>
    static Transform Player => Find("Player").transform;

    [Fact]
    public void TheCarSpeedsUpSteersTiltsAndIsThrownOffPastTheEdge()
    {
        Do("click OnGameClicked", "run 200");
        var speed = Find("Player").GetComponent<Rigidbody>().velocity.z;
        // After 200 frames the forward speed must have settled just above 50.
        Assert.InRange(speed, 50f, 50.2f);
        Do("axis Horizontal -1", "run 10");
        Assert.True(Player.position.x < 0);
        // A turn of ten degrees to the left reads as 350 because eulerAngles.y wraps into 0 to
        // 360: -10 + 360 = 350.
        Assert.Equal(350f, Player.eulerAngles.y, 1);
        // Fifty more frames of left steering take the car past the edge: it drops below -1, counts
        // as hit and the game is over.
        Do("run 50");
        Assert.False(Find("Player").GetComponent<Movements>().notHitYet);
        Assert.True(Player.position.y < -1);
        Assert.Equal(GUIManager.MainStates.Gameover, State);
    }

    [Fact]
    public void TrucksDriveAtThePlayerAndAHitThrowsTheCarOff()
    {
        Do("click OnGameClicked", "run 1", "enter Player Trigger0", "run 1", "show");
        var truck = Find("Truck(Clone)").transform;
        var z = truck.position.z;
        Do("run 10", "show");
        // Ten frames bring the truck 2 units nearer along -z, toward the player.
        Assert.Equal(z - 2, truck.position.z, 0.1f);
        Assert.Equal(1, Printed("truck x10"));
        truck.position = new Vector3(Player.position.x + 3, 2, Player.position.z + 20);
        Do("run 1");
        // From 3 right and 20 ahead, facing the player is atan2(-3, -20) ≈ -171.5°, +360 = 188.5°,
        // inside the accepted range.
        Assert.InRange(truck.eulerAngles.y, 185f, 192f);
        truck.position = new Vector3(Player.position.x + 3, 2, Player.position.z + 5);
        Do("run 1");
        // Only 5 ahead, the truck must hold a straight 180 instead of the roughly 211 degrees that
        // would face the player.
        Assert.Equal(180f, truck.eulerAngles.y, 0.01f);
        Do("hit Player Truck(Clone)", "axis Horizontal 1", "run 1", "show");
        Assert.Equal(1, Printed("crash"));
        // Though the player steers right, the crash must throw the car to the left.
        Assert.True(Find("Player").GetComponent<Rigidbody>().velocity.x < 0);
        Assert.False(Find("Player").GetComponent<Movements>().notHitYet);
    }

    [Fact]
    public void AKnockedCarInTheWaterScoresAndAnotherJustVanishes()
    {
        Do("click OnGameClicked", "enter Player Trigger0", "enter Player Trigger1", "run 10");
        var car = Find("Car(Clone)");
        Assert.InRange(car.transform.position.z, 31.9f, 34.1f);
        Do("hit Player Car(Clone)", "run 1", "show");
        Assert.Equal(1, Printed("knock"));
        Assert.Equal(RigidbodyConstraints.None, car.GetComponent<Rigidbody>().constraints);
        // Only the knocked car, now free of constraints, scores when it reaches the water; the
        // destroyed object then compares equal to null.
        Do("enter Car(Clone) Water", "run 1");
        Assert.True(car == null);
        Assert.Equal(1, ScoreManager.Instance.score);
        // The second car reaching the water is removed without adding to the score.
        Do("enter Car(Clone) Water", "run 1", "show");
        Assert.Null(Find("Car(Clone)"));
        Assert.Equal(1, ScoreManager.Instance.score);
        Assert.Equal(1, Printed("text Score: 1"));
    }

    [Fact]
    public void OncomingCarsArePushedOffPastTheirEdges()
    {
        Do("click OnGameClicked", "enter Player Trigger0", "run 1");
        var car = Find("Car(Clone)").transform;
        // Placed at x -6, the car must keep moving outward and downward on its own.
        car.position = new Vector3(-6, 2, car.position.z);
        Do("run 10");
        Assert.True(car.position.x < -6 && car.position.y < 2);
    }

    [Fact]
    public void ThePlayerInTheWaterEndsTheGameAndTheHighScoreIsKept()
    {
        Do("click OnGameClicked", "enter Player Trigger0", "run 1");
        ScoreManager.Instance.score = 4;
        Do("enter Player Water", "run 2", "show");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Shown("GameOverScreen"));
        Assert.Equal(1, Printed("An interstitial ad shows."));
        // The high score shows and is saved to the prefs file at once, without a quit.
        Assert.Equal(1, Printed("text HSCORE: 4"));
        Assert.Contains("highscore=4", File.ReadAllText(Engine.PrefsPath));

        Do("click OnRestartClicked", "run 2");
        Assert.Null(Find("Car(Clone)"));
        Assert.Equal(0, ScoreManager.Instance.score);
        Assert.Equal(GUIManager.MainStates.Game, State);
        Assert.Equal(1f, Time.timeScale);
        ScoreManager.Instance.score = 2;
        // A lower score of 2 must leave the saved high score at 4.
        Do("enter Player Water", "run 2", "key Escape", "run 2");
        Assert.Equal(GUIManager.MainStates.Main, State);
        Assert.Equal(4, PlayerPrefs.GetInt("highscore"));
    }

    [Fact]
    public void EnteringASectionBuildsTheRoadAheadAndSectionsBehindAreRemoved()
    {
        Do("enter Player Trigger1");
        // Entering section 1 builds the next road 40 ahead, at z 40, with a trigger and one truck
        // and one car inside set ranges.
        Assert.Equal(40f, Find("Road(Clone)").transform.position.z);
        Assert.NotNull(Find("Trigger"));
        var truck = Find("Truck(Clone)").transform.position;
        var car = Find("Car(Clone)").transform.position;
        Assert.InRange(truck.x, -4, 3);
        Assert.InRange(truck.z, 40, 42);
        Assert.InRange(car.x, -3, 2);
        Assert.InRange(car.z, 43, 45);

        // Removal of the section behind is delayed: Road0 still exists after 49 frames and is gone
        // with Trigger0 after the 50th, while Road1 stays.
        Do("exit Trigger0 Behind", "run 49");
        Assert.True(Shown("Road0"));
        Do("run 1");
        Assert.False(Shown("Road0") || Shown("Trigger0"));
        Assert.True(Shown("Road1"));
    }

    [Fact]
    public void TheObjectTaggedNewRemovesThePlayersCar()
    {
        // Hitting Obstacle removes the player's car object while the obstacle itself stays.
        Do("click OnGameClicked", "run 1", "hit Player Obstacle", "run 1");
        Assert.Null(Find("Player"));
        Assert.True(Shown("Obstacle"));
    }
}
