// One test a job, through the scene and frames of example/Pong.cs.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class PongTests
{
    /// <summary>
    /// xUnit makes a new instance per test, so each test starts from a freshly built and started
    /// scene.
    /// </summary>
    public PongTests()
    {
        Pong.Build();
        Pong.Send("Start");
    }

    static Transform At(string name) => GameObject.Find(name).transform;
    static Vector2 Velocity => At("Ball").GetComponent<Rigidbody2D>().velocity;

    static void Shoot(float x, float y, float velocityX)
    {
        At("Ball").position = new(x, y);
        At("Ball").GetComponent<Rigidbody2D>().velocity = new(velocityX, 0);
        // 0.04 s is two frames, moving the ball 0.8 along x at velocityX 20.
        Pong.Run(0.04f);
    }

    [Fact]
    public void GameStartsAfterTwoSeconds()
    {
        // 99 frames reach 1.98 s with the ball still at rest; two more reach 2.02 s.
        Pong.Run(1.98f);
        Assert.Equal(0, Velocity.x);
        Pong.Run(0.04f);
        Assert.Equal("0 0", Pong.Label("LeftScore") + " " + Pong.Label("RightScore"));
        Assert.Equal((20f, 0f), (Math.Abs(Velocity.x), Velocity.y));
        Assert.Equal(Math.Sign(Velocity.x), Math.Sign(At("Ball").position.x));
    }

    [Fact]
    public void PaddlesMoveByTheirAxisWithinRange()
    {
        Input.axes["LeftBumperVert"] = 1;
        Pong.Run(0.1f);
        Assert.Equal(1.5, At("LeftBumper").position.y, 3);
        Assert.Equal(0, At("RightBumper").position.y);
        Pong.Run(0.2f);
        // Ten more frames at the first rate, 0.3 a frame, would reach 4.5, so the paddle stops at
        // 3.65.
        Assert.Equal(3.65f, At("LeftBumper").position.y);
        Input.axes["RightBumperVert"] = -1;
        Pong.Run(0.3f);
        Assert.Equal(-3.65f, At("RightBumper").position.y);
    }

    [Fact]
    public void BallReturnsOffPaddleAngledByWhereItHit()
    {
        Shoot(-7.2f, 0.5f, -20);
        // The ball meets the paddle 0.5 above its centre at x -7.6 on the second frame; the speed
        // stays 20 with (0.97, 0.24) as direction.
        Assert.Equal(0.97, Velocity.x / 20, 2);
        Assert.Equal(0.24, Velocity.y / 20, 2);
    }

    [Fact]
    public void SideWallScoresForTheOtherSideAndServesAgain()
    {
        Pong.Run(2.02f);
        At("LeftBumper").position = new(-8, 2);
        // The ball overlaps the right wall at x 9.6 on the first frame.
        Shoot(9.2f, 1, 20);
        Assert.Equal("1 0", Pong.Label("LeftScore") + " " + Pong.Label("RightScore"));
        Assert.Equal((0f, 0f), (At("LeftBumper").position.y, At("Ball").position.y));
        // Both y values reset to 0 and the ball is back within 0.5 of the centre.
        Assert.InRange(Math.Abs(At("Ball").position.x), 0.1, 0.5);
        Shoot(-9.2f, 1, -20);
        Assert.Equal("1 1", Pong.Label("LeftScore") + " " + Pong.Label("RightScore"));
    }

    [Fact]
    public void SceneObjectWithoutItsScriptIsReported()
    {
        GameObject.scene.Remove(GameObject.Find("Ball"));
        // A bare Ball without a BallController takes its place, so GameManager's Start cannot find
        // one.
        new GameObject("Ball");
        StringWriter output = new();
        Console.SetOut(output);
        GameObject.Find("GameManager").SendMessage("Start");
        Assert.Contains("Cant find Ball Controller", output.ToString());
    }
}
