/*
 * Asset holding the score, best score and resources; SetNewScore stores a score and raises
 * RecordScore only when the new score is higher.
 */
using UnityEngine;

[CreateAssetMenu]
public class ScoreData : ScriptableObject
{
    public int Score;
    public int RecordScore;
    public int Resources;

    public void SetNewScore(int amount)
    {
        Score = amount;

        RecordScore = Score > RecordScore ? Score : RecordScore;
    }
}
