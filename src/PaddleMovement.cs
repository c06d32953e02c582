using UnityEngine;

public class PaddleMovement : MonoBehaviour
{
    #region Declarations
    private float moveSpeed = 15f;

    private Vector2 moveDirection;
    #endregion

    #region Unity Functions

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Scaled by deltaTime, so full axis input moves 15 units per second at any frame rate.
        moveDirection.Set((Input.GetAxis("Horizontal") * moveSpeed * Time.deltaTime), 0);

        if(Input.GetAxis("Horizontal") != 0)
        {
            transform.Translate(moveDirection);
        }
        
    }
    #endregion
}
