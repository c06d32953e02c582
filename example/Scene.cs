// Plays Unity's part: builds the editor's scene with the game's classes, runs a frame per input character.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Scene
{
    public static Stages stage;
    public static GameObject paddle, ball;

    public static void Main()
    {
        Build();
        // Each character read, including a line break, runs one frame; the loop ends when
        // Console.Read returns -1 at the end of input.
        for (int frame = 1, key; (key = Console.Read()) != -1; frame++)
        {
            Play((char)key);
            Vector3 at = ball.transform.position;
            Console.WriteLine($"{frame}: paddle {paddle.transform.position.x:0.0}, ball {at.x:0.0} {at.y:0.00}, bricks {Bricks().Count}, hits {stage.hitCounter}");
        }
    }

    public static void Build()
    {
        GameObject.scene.Clear();
        stage = ScriptableObject.CreateInstance<Stages>();
        var prefabs = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // The template bricks are taken out of the scene list at once, so they get no Start,
            // Update or contacts and Bricks never counts them; Instantiate copies their components
            // field by field.
            GameObject.scene.Remove(prefabs[i] = Place("Brick", 0, 0, 1));
            BrickTypes brickType = prefabs[i].AddComponent<Brick>().BrickType = ScriptableObject.CreateInstance<BrickTypes>();
            brickType.stage = new[] { stage };
            // soft 1 hitpoint, medium 2, hard and reinforced 3
            (brickType.typeSelect, brickType.toughSelect, brickType.dropSelect) = (i, Math.Max(2 - i, 0), i);
        }
        var spawners = new Transform[8];
        for (int i = 0; i < 8; i++)
        {
            // Eight bricks at y 2 and x from -3.5 to 3.5, cycling the four templates; i = 2 puts
            // the third template at x -1.5, above the paddle and ball.
            MonoBehaviour.Instantiate(prefabs[i % 4], new(i - 3.5f, 2, 0), new());
            spawners[i] = Place("Untagged", i - 3.5f, 3).transform;
        }
        var spawning = Place("Spawner", 0, 0).AddComponent<SpawningBehaviour>();
        (spawning.currentStage, spawning.spawners, spawning.bricks) = (stage, spawners, prefabs);
        // The paddle box spans y -0.1 to 0.9 and the ball box 0.95 to 1.15, so they start 0.05
        // apart without touching.
        paddle = Place("Untagged", -1.5f, 0.4f, 2);
        paddle.AddComponent<PaddleMovement>();
        ball = Place("Ball", -1.5f, 1.05f, 0.2f, 0.2f);
        ball.AddComponent<Ball>().spawner = spawning;
        ball.AddComponent<BallMods>();
        // An untagged box 8 wide and 1 high, covering x -4 to 4 and y 3.5 to 4.5.
        Place("Untagged", 0, 4, 8);
    }

    public static void Play(char key)
    {
        // Any key but a or d sets the axis to 0; the value stays in the dictionary until the next
        // Play.
        Input.axes["Horizontal"] = key == 'a' ? -1 : key == 'd' ? 1 : 0;
        GameObject.Frame();
    }

    public static List<Brick> Bricks() => GameObject.scene.Select(live => live.GetComponent<Brick>()).OfType<Brick>().ToList();

    // With a box where a width is given
    static GameObject Place(string tag, float x, float y, float width = 0, float height = 1)
    {
        var placed = new GameObject { tag = tag };
        placed.transform.position = new(x, y, 0);
        if (width > 0)
        {
            placed.AddComponent<Collider2D>().size = new(width, height);
        }
        return placed;
    }
}
