using UnityEngine;
using UnityEngine.UI;

public class timer : MonoBehaviour
{
    public Text timerText;
    public float startTime;

    public Text gameOver;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (startTime > 0)
        {
            // Counts down each frame; "f2" shows two decimals, e.g. 12.34.
            startTime -= Time.deltaTime;
            timerText.text = startTime.ToString("f2");
        }
        else
        {
            // Clamped at zero, so this branch and the gameOver message repeat every frame.
            startTime = 0;
            timerText.text = string.Empty;
            gameOver.text = "GAME OVER";
            this.gameObject.SendMessage("gameOver");
        }

    }
}
