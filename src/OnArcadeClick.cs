/*
 * Arcade menu button. It grays while pressed, then on release sets arcade mode, resets the
 * countdown and starts an arcade game.
 */
using UnityEngine;

public class OnArcadeClick : MonoBehaviour
{
    void OnMouseDown()
    {
        gameObject.GetComponent<GUIText>().color = Color.gray;
    }

    void OnMouseUp()
    {
        gameObject.GetComponent<GUIText>().color = Color.white;
        GameContext.gameMode = GameContext.MODE_ARCADE;

        MenuGame.Instance.MTimer.Reset();
        GameManager.Instance.StartArcade();
    }
}
