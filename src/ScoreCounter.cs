using UnityEngine;
using TMPro;
public class ScoreCounter : MonoBehaviour
{
    public TextMeshProUGUI text;

    int counter;
    // Start is called before the first frame update
    void Start()
    {
        counter = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // The label is rewritten every frame, so score changes show without extra calls.
        text.text = counter.ToString();
    }

    public void InitScore()
    {
        counter = 0;
    }

    public void IncrementScore()
    {
        counter += 1;
    }
}
