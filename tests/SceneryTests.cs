/*
 * Checks the objects that follow, face or animate: the camera's offset from the player, where a
 * spectator and a billboard face, the sky, water and spinner after a set number of frames, and the
 * JumpDown animator flag. Yaw gives the heading in degrees from one point to another in the x–z
 * plane, in the same 0 to 360 range as eulerAngles.y.
 */
using System;
using UnityEngine;
using Xunit;

public class SceneryTests : Play
{
    static Vector3 At(string name) => Find(name).transform.position;
    /// <summary>
    /// Example: toward (-1, 0, 0) from the origin, atan2(-1, 0) = -90°, +360 = 270, % 360 = 270;
    /// toward (1, 0, 1), 45 + 360 = 405, % 360 = 45.
    /// </summary>
    static float Yaw(Vector3 from, Vector3 to) => (float)(Math.Atan2(to.x - from.x, to.z - from.z) * 180 / Math.PI + 360) % 360;

    [Fact]
    public void TheCameraFollowsThePlayerAndObjectsTurnToTheirTargets()
    {
        Do("run 5");
        // Even before a game starts, the camera sits 8 behind the player's start along z.
        Assert.Equal(-8f, At("Camera").z);
        Do("click OnGameClicked", "axis Horizontal 0.5", "run 20");
        Assert.Equal(4f, At("Camera").y);
        Assert.Equal(At("Player").x, At("Camera").x, 0.5f);
        Assert.Equal(At("Player").z - 8, At("Camera").z, 0.5f);

        var spectator = Find("Spectator").transform.eulerAngles;
        Assert.Equal(Yaw(At("Spectator"), At("Player")), spectator.y, 3f);
        var billboard = Find("Billboard").transform.eulerAngles;
        // The billboard turns to the camera only about y, keeping x and z at 0.
        Assert.Equal(Yaw(At("Billboard"), At("Camera")), billboard.y, 1f);
        Assert.Equal(0f, billboard.x, 0.01f);
        Assert.Equal(0f, billboard.z, 0.01f);
    }

    [Fact]
    public void TheSkyTurnsTheWaterScrollsAndTheSpinnerSpins()
    {
        // All values below are read after 99 frames; the tolerances absorb float error summed over
        // them.
        Do("run 99", "show");
        Assert.Contains(RenderSettings.skybox.name, new[] { "SkyDay", "SkyDusk", "SkyNight" });
        Assert.Equal(1f, RenderSettings.skybox.GetFloat("_Rotation"), 0.01f);
        var water = Find("Water").GetComponent<Renderer>().materials[0].GetTextureOffset("_MainTex");
        Assert.Equal(2f, water.x, 0.01f);
        Assert.Equal(180f, Find("Spinner").transform.eulerAngles.y, 0.5f);
        Assert.Equal(1, Printed("turned 1.00"));
    }

    [Fact]
    public void JumpDownIsSetWhileInsideTheJumpTrigger()
    {
        var animator = Find("Player").GetComponent<Animator>();
        Do("enter Player JumpTrigger");
        Assert.True(animator.GetBool("JumpDown"));
        // Entering and leaving a different trigger must not clear the flag; only leaving
        // JumpTrigger does.
        Do("enter Player Trigger0", "exit Player Trigger0");
        Assert.True(animator.GetBool("JumpDown"));
        Do("exit Player JumpTrigger");
        Assert.False(animator.GetBool("JumpDown"));
    }
}
