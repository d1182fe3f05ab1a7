/*
 * Back-to-menu button. It requests a new interstitial on press; on release it freezes play and
 * shows only the main menu, hiding the exit control.
 */
using UnityEngine;

public class OnSelectAGameClick : MonoBehaviour
{
    void OnMouseDown()
    {
        gameObject.GetComponent<GUIText>().color = Color.gray;

        ShowAdmob.Instance.RequestInterstitial();
    }

    void OnMouseUp()
    {
        gameObject.GetComponent<GUIText>().color = Color.white;
        GameContext.isFreezeGame = true;

        MenuGame.Instance.OffAllMenu();
        MenuGame.Instance.MenuMain.SetActive(true);
        MenuGame.Instance.exitGO.SetActive(false);
    }
}
