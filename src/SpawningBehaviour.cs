/*
 * Places one brick at every spawn point when canSpawn is set and returns 1, otherwise returns 0.
 * Update sets the flag whenever the stage hit count is a multiple of seven, including zero.
 */
using UnityEngine;

public class SpawningBehaviour : MonoBehaviour
{
    public GameObject nextBrick;
    public Stages currentStage;

    public Transform[] spawners = new Transform[8];
    public GameObject[] bricks = new GameObject[4];

    private int randoMin = 0;
    private int randoMax = 0;

    public bool canSpawn;
    // Start is called before the first frame update
    void Start()
    {
        canSpawn = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(currentStage.hitCounter % 7 == 0)
        {
            canSpawn = true;
        }
    }

    public int SpawnBricks()
    {
        if (canSpawn)
        {
            foreach (Transform spawnPoint in spawners)
            {
                // With both bounds at 0, Random.Range returns 0, so bricks[0] is chosen.
                nextBrick = bricks[Random.Range(randoMin, randoMax)];
                Instantiate(nextBrick, spawnPoint.position, spawnPoint.rotation);
                canSpawn = false;
            }
            return 1;
        }
        else
        {
            return 0;
        }

        
    }
}
