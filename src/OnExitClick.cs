/*
 * On release it freezes and ends the game, returns to the main menu, hides the exit control and
 * requests a fresh interstitial.
 */
using UnityEngine;

public class OnExitClick : MonoBehaviour
{
    void OnMouseUp()
    {
        GameContext.isFreezeGame = true;
        GameContext.isEndGame = true;

        MenuGame.Instance.OffAllMenu();
        ShowAdmob.Instance.RequestInterstitial();
        MenuGame.Instance.MenuMain.SetActive(true);
        MenuGame.Instance.exitGO.SetActive(false);
    }
}
