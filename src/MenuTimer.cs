/*
 * Runs the arcade countdown. While isActiveTimer is set and the game is not frozen, Update
 * subtracts frame time from the shared GameContext.curDownTime and shows it as seconds with two
 * decimals. At zero it freezes play and shows the end menu, an interstitial and an END label.
 * Mikado calls StartRunTimer on the first scoring arcade pick, and OnArcadeClick calls Reset
 * before each arcade game.
 */
using UnityEngine;

public class MenuTimer : MonoBehaviour
{
    public GUIText TScoreArcade;
    public GUIText TScoreArcadeBest;
    public GUIText TScoreArcadeTimer;
    public bool isActiveTimer = false;

    void Start()
    {

    }

    void Update()
    {
        if (isActiveTimer && !GameContext.isFreezeGame)
        {
            if (GameContext.curDownTime > 0)
            {
                GameContext.curDownTime = Mathf.Max(0, GameContext.curDownTime - Time.deltaTime);

                int timeInt = (int)GameContext.curDownTime;
                // Hundredths as an int, zero-padded below ten; e.g. 5.07 gives timeInt 5 and
                // timeRight 7, shown as "Time: 5.07".
                int timeRight = (int)((GameContext.curDownTime - timeInt) * 100);

                TScoreArcadeTimer.text = "Time: " + timeInt + "." + (timeRight >= 10? ("" + timeRight) : ("0" + timeRight));
            }
            else
            {
                GameContext.curDownTime = 0;
                GameContext.isFreezeGame = true;

                MenuGame.Instance.OffAllMenu();
                MenuGame.Instance.MenuEndGame.SetActive(true);
                ShowAdmob.Instance.ShowInterstitial();
                MenuGame.Instance.ShowText("END", Color.red);

                MenuGame.Instance.MTimer.gameObject.SetActive(true);
            }
        }
    }

    public void StartRunTimer()
    {
        // The countdown is refilled only while the arcade score is zero; otherwise the time left
        // in curDownTime carries on.
        if (GameContext.scoreArcade == 0)
        {
            GameContext.curDownTime = GameContext.MAX_TIME;
        }

        isActiveTimer = true;

        int timeInt = (int)GameContext.curDownTime;
        int timeRight = (int)((GameContext.curDownTime - timeInt) * 100);

        TScoreArcadeTimer.text = "Time: " + timeInt + "." + (timeRight >= 10 ? ("" + timeRight) : ("0" + timeRight));
    }

    public void Reset()
    {
        isActiveTimer = false;
        GameContext.curDownTime = GameContext.MAX_TIME;
        TScoreArcadeTimer.text = "Time: " + GameContext.MAX_TIME;
    }

}
