/*
 * Runs a round-based match between two bumpers and a ball, all looked up by object name in Start
 * along with two score displays. Two seconds after Start, StartGame zeroes both scores and begins
 * the first round. Each round recentres the bumpers and ball and then launches the ball. The ball
 * calls EndRound on reaching a wall, which credits the scoring side and immediately starts the
 * next round, so rounds repeat indefinitely.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
    private BumperController leftBumper;
    private BumperController rightBumper;
    private BallController ball;

    private ScoreCounter leftScore;
    private ScoreCounter rightScore;

    // Start is called before the first frame update
    void Start()
    {
        leftBumper = GameObject.Find("LeftBumper").GetComponent<BumperController>();
        rightBumper = GameObject.Find("RightBumper").GetComponent<BumperController>();
        ball = GameObject.Find("Ball").GetComponent<BallController>();

        leftScore = GameObject.Find("LeftScore").GetComponent<ScoreCounter>();
        rightScore = GameObject.Find("RightScore").GetComponent<ScoreCounter>();

        if (leftBumper == null)
        {
            print("Cant find Left Bumper Controller");
        }
        if (rightBumper == null)
        {
            print("Cant find Right Bumper Controller");
        }
        if (ball == null)
        {
            print("Cant find Ball Controller");
        }
        if (leftScore == null)
        {
            print("Cant find Left Score");
        }
        if (rightScore == null)
        {
            print("Cant find Right Score");
        }

        // Invoke looks the method up by its name string, so renaming StartGame requires updating
        // this call.
        Invoke("StartGame", 2f);
    }

    // Update is called once per frame
    void Update()
    {   

    }

    void StartGame()
    {
        leftScore.InitScore();
        rightScore.InitScore();

        StartRound();
    }

    public void EndRound(bool leftSideWin)
    {
        if (leftSideWin)
        {
            leftScore.IncrementScore();
        }
        else
        {
            rightScore.IncrementScore();
        }

        StartRound();
    }

    void StartRound()
    {
        leftBumper.ResetPos();
        rightBumper.ResetPos();
        ball.ResetPos();

        // This runs after ball.ResetPos so every launch starts from the origin.
        ball.StartDirection();
    }
}
