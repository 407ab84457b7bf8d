/*
 * After a 1.6-second delay counted in frame time, writes the current SetScore value into the Text
 * on the "Score" object, one time.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinHandler : MonoBehaviour {
    private GameObject go;
    private SetScore scScore;
    private float timeLeft = 1.6f;
    private bool isStarted = true;

    // Use this for initialization
    void Start() {
        go = GameObject.Find("Score");
        scScore = go.GetComponent<SetScore>();
    }

    // Update is called once per frame
    void Update() {
        if (isStarted) { 
            if (timeLeft > 0) {
                timeLeft -= Time.deltaTime;
            } else {
                // Clearing isStarted keeps the text from being rewritten on every later frame.
                isStarted = false;
                go.GetComponent<Text>().text = scScore.getScore().ToString();
                print("masuk sini, score : " + scScore.getScore());
            }
        }
    }
}
