/*
 * Drives the example scene through Scene.Build and Scene.Play and checks paddle and ball
 * positions, brick counts, the stage's hit counter and the logged output. Each fact that plays
 * calls Scene.Build first, since the scene and the current stage live in static fields.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, as the jobs share the start's scene
public class GameTests
{
    static Brick BrickAt(float x) => Scene.Bricks().First(brick => brick.transform.position.x == x);

    /// <summary>
    /// Gives up after 100 frames, so a hit that never comes fails the next assert instead of
    /// hanging.
    /// </summary>
    static void PlayUntilHits(int hits)
    {
        for (int frame = 0; frame < 100 && Scene.stage.hitCounter < hits; frame++)
        {
            Scene.Play('.');
        }
    }

    [Fact]
    public void PaddleMovesWithTheAxis()
    {
        Scene.Build();
        Scene.Play('d');
        Scene.Play('.');
        Assert.Equal(-1.2, Scene.paddle.transform.position.x, 4);
    }

    [Fact]
    public void BallFliesReflectsAndSpawns()
    {
        Scene.Build();
        Scene.ball.transform.position = new(-1.5f, 1.35f, 0); // touches a brick in frame 1, the spawner armed
        Scene.Play('.');
        // The ball has risen 0.1 to 1.45, its top at 1.55 past the brick's bottom at 1.5; 16
        // counts the eight placed bricks and eight spawned ones.
        Assert.Equal((1.45f, 16), (Scene.ball.transform.position.y, Scene.Bricks().Count));
        Scene.Play('.');
        Assert.Equal(1.35, Scene.ball.transform.position.y, 4);
    }

    [Fact]
    public void BrickSetUpFromBrickTypes()
    {
        Scene.Build();
        Scene.Play('.');
        Brick hard = BrickAt(-1.5f);
        Assert.Equal(("hard", 3, 17.5f, "Spawner"), (hard.type, hard.hitpoints, hard.dropping, hard.spawner.tag));
    }

    [Fact]
    public void AssetsHaveACreateMenuEntry()
    {
        Assert.All(new[] { typeof(BrickTypes), typeof(Stages) }, asset => Assert.True(Attribute.IsDefined(asset, typeof(CreateAssetMenuAttribute))));
    }

    [Fact]
    public void OnlyBallHitsCount()
    {
        Scene.Build();
        Brick hard = BrickAt(-1.5f), medium = BrickAt(-2.5f);
        PlayUntilHits(1);
        Assert.Equal(2, hard.hitpoints);
        PlayUntilHits(3);
        Assert.DoesNotContain(hard.gameObject, GameObject.scene);
        // Laying the paddle over the medium brick must leave its 2 hitpoints and the counter of 3
        // unchanged.
        Scene.paddle.transform.position = medium.transform.position;
        Scene.Play('.');
        Assert.Equal((2, 3), (medium.hitpoints, Scene.stage.hitCounter));
    }

    [Fact]
    public void SeventhHitRaisesTheLevel()
    {
        var log = new StringWriter();
        // Debug.Log writes to the console, so the redirected writer catches the level message.
        Console.SetOut(log);
        Scene.Build();
        PlayUntilHits(7);
        Assert.Equal("Level raised at 7!", log.ToString().Trim());
    }

    [Fact]
    public void OnlyArmedSpawnerSpawns()
    {
        Scene.Build();
        Brick first = BrickAt(-3.5f);
        Scene.Play('.');
        Scene.Play('.');
        // Bricks lists the scene in order, so the entries after the eight placed bricks are the
        // spawned ones, one at each spawner point.
        Assert.Equal(first.spawner.spawners.Select(point => point.position), Scene.Bricks().Skip(8).Select(brick => brick.transform.position));
        Assert.Equal(1.4, first.transform.position.y, 4);
        PlayUntilHits(1);
        int bricks = Scene.Bricks().Count;
        Scene.Play('.');
        Assert.Equal(bricks, Scene.Bricks().Count);
    }
}
