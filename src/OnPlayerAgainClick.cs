/*
 * Play-again button. On release it restarts whichever of the four modes GameContext.gameMode
 * holds; any other value does nothing.
 */
using UnityEngine;

public class OnPlayerAgainClick : MonoBehaviour
{

    void OnMouseDown()
    {
        gameObject.GetComponent<GUIText>().color = Color.gray;

        // The request starts on press, so a new interstitial is loading before the next game; each
        // request replaces the previous interstitial.
        ShowAdmob.Instance.RequestInterstitial();
    }

    void OnMouseUp()
    {
        gameObject.GetComponent<GUIText>().color = Color.white;
        switch (GameContext.gameMode)
        {
            case GameContext.MODE_SINGLE :
                GameManager.Instance.StartSingleGame();
                break;
            case GameContext.MODE_ARCADE:
            GameManager.Instance.StartArcade();
                break;
            case GameContext.MODE_COMPLETE:
            GameManager.Instance.StartComplete();
                break;
            case GameContext.MODE_PICKALOSER:
            GameManager.Instance.StartPickALoser();
                break;
        }
    }
}
