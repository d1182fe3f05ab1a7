/*
 * Single-game button. It grays while pressed; on release it hides the main menu, sets single mode
 * and starts a single game.
 */
using UnityEngine;

public class OnSingleClick : MonoBehaviour
{
    void OnMouseDown()
    {
        gameObject.GetComponent<GUIText>().color = Color.gray;
    }

    void OnMouseUp()
    {
        gameObject.GetComponent<GUIText>().color = Color.white;

        MenuGame.Instance.MenuMain.SetActive(false);

        GameContext.gameMode = GameContext.MODE_SINGLE;
        GameManager.Instance.StartSingleGame();
    }
}
