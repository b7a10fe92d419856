/*
 * Moves a paddle vertically from one player's input axis and keeps it within plus or minus yRange.
 * Start picks the axis by which side of x = 0 the paddle sits on. ResetPos recentres it vertically
 * for a new round.
 */
using UnityEngine;

public class BumperController : MonoBehaviour
{
    private float speed = 15;
    private float yRange = 3.65f;
    private string inputAxis;

    // Start is called before the first frame update
    void Start()
    {
        if (transform.position.x > 0)
        {
            inputAxis = "RightBumperVert";
        }
        else if (transform.position.x < 0)
        {
            inputAxis = "LeftBumperVert";
        }
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.up * Time.deltaTime * Input.GetAxis(inputAxis) * speed);

        // Clamping after the move stops a long frame from carrying the paddle past the limit.
        transform.position = new Vector3(transform.position.x, Mathf.Clamp(transform.position.y, -yRange, yRange));
    }

    public void ResetPos()
    {
        transform.position = new Vector3(transform.position.x, 0f);
    }
}
