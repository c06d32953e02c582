using UnityEngine;

public class Brick : MonoBehaviour
{
    public BrickTypes BrickType;
    public GameObject spawnerObject;
    public SpawningBehaviour spawner;

    //Soft, hard conditionals //
    public string type;
    public int hitpoints;
    
    public float dropping; //chance to drop a damage item

    /// <summary>
    /// Needs a scene object tagged "Spawner" carrying SpawningBehaviour, or the GetComponent call
    /// throws.
    /// </summary>
    void Start()
    {
        //Get the current spawner from the scene
        spawnerObject = GameObject.FindGameObjectWithTag("Spawner");
        //Get the spawning behaviour from the spawner
        spawner = spawnerObject.GetComponent<SpawningBehaviour>();

        // Set the type using the selected entry from the brickType string array in the BrickTypes scriptable object
        // Indexes: 0 = soft, 1 = medium, 2 = hard, 3 = reinforced
        type = BrickType.brickType[BrickType.typeSelect];

        // Set hitpoints using the selected entry from the toughness array in the BrickTypes scriptable object
        // Indexes: 0 = 3hp, 1 = 2hp, 2 = 1hp
        hitpoints = BrickType.toughness[BrickType.toughSelect];

        // Set drop value using the selected entry from the drop chance percentage array in the BrickTypes scriptable object.
        dropping = BrickType.dropChance[BrickType.dropSelect];
    }

    private void Update()
    {
        // This call performs the spawn itself. It returns 1 only to the first caller after
        // canSpawn is set, because the call clears the flag.
        switch (spawner.SpawnBricks())
        {
            case 0: //if the method returns 0 ignore
                break;

            case 1: //if the method returns 1 move down then stop and wait for the next return
                // Each spawn wave shifts the brick down by 0.6 units.
                transform.Translate(0, -.6f, 0);
                break;

        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.collider.tag == "Ball")
        {
            hitpoints = hitpoints - 1;
            // Every ball hit counts toward the selected stage, which raises a level every 7 hits.
            BrickType.stage[BrickType.stageSelect].CountHits();
            
            if(hitpoints <= 0)
            {
                // Clamped so an extra hit in the same frame cannot leave negative hitpoints.
                hitpoints = 0;
                Destroy(gameObject);
            }
            
        }

        
    }

    
}
