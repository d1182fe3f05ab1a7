/*
 * Next-player button. It grays while pressed; on release it passes the turn through MComplete, but
 * only in complete mode.
 */
using UnityEngine;

public class OnNextPlayerClick : MonoBehaviour
{
    void OnMouseDown()
    {
        gameObject.GetComponent<GUIText>().color = Color.gray;
    }

    void OnMouseUp()
    {
        gameObject.GetComponent<GUIText>().color = Color.white;

        if (GameContext.gameMode == GameContext.MODE_COMPLETE)
        {
            MenuGame.Instance.MComplete.OnNextPlayerClick();
        }
    }
}
