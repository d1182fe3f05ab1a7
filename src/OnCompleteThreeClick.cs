/*
 * Player-count button. On release it resets complete-mode state for three players and starts a
 * complete game.
 */
using UnityEngine;

public class OnCompleteThreeClick : MonoBehaviour
{

    void OnMouseDown()
    {
        gameObject.GetComponent<GUIText>().color = Color.gray;
    }

    void OnMouseUp()
    {
        gameObject.GetComponent<GUIText>().color = Color.white;

        MenuGame.Instance.MComplete.Reset(3);
        GameManager.Instance.StartComplete();
    }
}
