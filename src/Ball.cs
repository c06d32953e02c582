/*
 * Moves the ball by a fixed per-frame step, reflects that step about the first contact normal on
 * each collision, and triggers a brick-row spawn when it hits a Brick-tagged collider.
 */
using UnityEngine;

public class Ball : MonoBehaviour
{
    private BallMods ballModifiers;
    public SpawningBehaviour spawner;

    private float ballSpeed = 5f;
    private Vector2 ballDirection;
    private Vector2 collisionNormal;

    // Start is called before the first frame update
    void Start()
    {
        ballModifiers = GetComponent<BallMods>();
        // Scaled once by the first frame's deltaTime, so each later frame moves this same
        // distance.
        ballDirection = transform.up * ballSpeed * Time.deltaTime;
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(ballDirection);
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision != null)
        {
            collisionNormal = collision.contacts[0].normal;

            ballDirection = Vector2.Reflect(ballDirection, collisionNormal);
            
        }

        

        if (collision.collider.CompareTag("Brick"))
        {
            spawner.SpawnBricks();
        }
    }
}
