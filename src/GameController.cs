/*
 * A lazily created singleton that reads the saved skin from PlayerPrefs and adds to or returns, as
 * a float, the blast-ball count kept on Macros' shared instance.
 */
using UnityEngine;

public class GameController
{
    private static GameController _instance = null;

    public static GameController GetInstance()
    {
        if (_instance == null)
        {
            _instance = new GameController();
        }

        return _instance;
    }

    /// <summary>
    /// The player's saved skin choice, 0 when none is saved.
    /// </summary>
    public int getCurrentSkin()
    {
        return PlayerPrefs.GetInt("currentSkin", 0);
    }

    public void addBlastBallNum(int num)
    {
        Macros.GetInstance().blastBallsNum += num;
    }

    public float getBlastBallNum()
    {
        return Macros.GetInstance().blastBallsNum;
    }
}
