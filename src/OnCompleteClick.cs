/*
 * Complete menu button. It grays while pressed, then on release sets complete mode and replaces
 * all menus with the player-count menu.
 */
using UnityEngine;

public class OnCompleteClick : MonoBehaviour
{
    void OnMouseDown()
    {
        gameObject.GetComponent<GUIText>().color = Color.gray;
    }

    void OnMouseUp()
    {
        gameObject.GetComponent<GUIText>().color = Color.white;
        GameContext.gameMode = GameContext.MODE_COMPLETE;

        MenuGame.Instance.OffAllMenu();
        MenuGame.Instance.MenuCompleteNumPlayers.SetActive(true);
    }
}
