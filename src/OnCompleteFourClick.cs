/*
 * Player-count button. On release it resets complete-mode state for four players and starts a
 * complete game.
 */
using UnityEngine;

public class OnCompleteFourClick : MonoBehaviour
{

    void OnMouseDown()
    {
        gameObject.GetComponent<GUIText>().color = Color.gray;
    }

    void OnMouseUp()
    {
        gameObject.GetComponent<GUIText>().color = Color.white;

        MenuGame.Instance.MComplete.Reset(4);
        GameManager.Instance.StartComplete();
    }
}
