/*
 * Player-count button. On release it resets complete-mode state for two players and starts a
 * complete game.
 */
using UnityEngine;

public class OnCompleteTwoClick : MonoBehaviour
{

    void OnMouseDown()
    {
        gameObject.GetComponent<GUIText>().color = Color.gray;
    }

    void OnMouseUp()
    {
        gameObject.GetComponent<GUIText>().color = Color.white;

        MenuGame.Instance.MComplete.Reset(2);
        GameManager.Instance.StartComplete();
    }
}
