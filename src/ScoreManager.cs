/*
 * Holds the current run's score and compares it with the best score saved under the PlayerPrefs
 * key highscore.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
    private static ScoreManager instance;
    public int score ;
    public int highScore ;

    public static ScoreManager Instance
    {
        get
        {
            return instance;
        }
    }

    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
       

    }
    /// <summary>
    /// Returns the larger of the stored and given values, saving only a strictly larger one.
    /// </summary>
    public int UpdateHighScore(int  newhighscore)
    {
         highScore = PlayerPrefs.GetInt("highscore", 0);
        if (newhighscore > highScore)
        {
            highScore  = newhighscore;
            PlayerPrefs.SetInt("highscore", newhighscore);
            PlayerPrefs.Save();

            return newhighscore;
        }

            return highScore;
    }

}
