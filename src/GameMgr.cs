using UnityEngine;
using UnityEngine.UI;

public class GameMgr : MonoBehaviour
{
    public int PointsXSec = 10; // punti aggiunti ogni secondo
    public float currTime; // tempo trascorso dall'inizio della partita
    public static int currScore; // punteggio totale della partita
    public float VelModifier;
    public static GameMgr Instance;

    public Text scoreText;

    private void Start()
    {
        // Assigned in Start, so scripts reading Instance during Awake see the previous value or
        // null.
        Instance = this;
    }

    void Update()
    {
        currTime += Time.deltaTime; // aumenta il tempo trascorso dall'inizio della partita
        // Score is recomputed from total time rather than accumulated, e.g. 3.5 s × 10 × 2 = 70.
        currScore = (int)(currTime * PointsXSec * VelModifier); // aggiorna il punteggio totale della partita
        scoreText.text = currScore.ToString(); // aggiorna il testo dell'UI
    }
}
