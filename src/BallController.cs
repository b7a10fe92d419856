/*
 * Drives the ball for a two-paddle game. Each round it is placed at the origin and launched
 * sideways at a fixed speed in a random direction. Bumper hits redirect its velocity by where it
 * struck. Wall contacts report the round's winner to the GameController found by name in Start,
 * which then scores and calls ResetPos and StartDirection again.
 */
using UnityEngine;

public class BallController : MonoBehaviour
{
    private Rigidbody2D rb;
    private GameController gameController;

    public float speed = 20;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();

        gameController = GameObject.Find("GameManager").GetComponent<GameController>();

        if (gameController == null)
        {
            print("Cant Find GameController");
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ResetPos()
    {
        transform.position = new Vector3(0f, 0f);
    }

    public void StartDirection()
    {
        // The integer overload of Range excludes the upper bound, so srand is 0 or 1, an even
        // chance of launching right or left.
        int srand = UnityEngine.Random.Range(0, 2);
        if(srand == 0){
            rb.velocity = Vector2.right * speed;
        }
        else if (srand == 1)
        {
            rb.velocity = -(Vector2.right * speed);
        }
    }

    /// <summary>
    /// Gives the hit offset in bumper heights: a hit at the bumper's centre returns 0, and half its
    /// height above returns 0.5.
    /// </summary>
    float hitFactor(Vector2 ballPos, Vector2 bumperPos, float bumperHeight){
        return (ballPos.y - bumperPos.y) / bumperHeight;
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.name == "LeftBumper")
        {
            float y = hitFactor(transform.position, col.transform.position, col.collider.bounds.size.y);

            // For example, y = 0.5 gives (1, 0.5) normalized to about (0.894, 0.447), so the ball
            // leaves angled upward; normalizing keeps its speed equal to speed wherever it hits.
            Vector2 dir = new Vector2(1, y).normalized;

            rb.velocity = dir * speed;
        }

        if (col.gameObject.name == "RightBumper")
        {
            float y = hitFactor(transform.position, col.transform.position, col.collider.bounds.size.y);

            Vector2 dir = new Vector2(-1, y).normalized;

            rb.velocity = dir * speed;
        }

        // The left wall lies behind the left bumper, so a hit there is a point for the right side.
        if (col.gameObject.name == "LeftWall")
        {
            gameController.EndRound(false);
        }

        if (col.gameObject.name == "RightWall")
        {
            gameController.EndRound(true);
        }
    }
}
