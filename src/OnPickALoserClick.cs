/*
 * Pick-a-loser button. It grays while pressed; on release it hides all menus, sets pick-a-loser
 * mode and starts that game.
 */
using UnityEngine;

public class OnPickALoserClick : MonoBehaviour
{

    void OnMouseDown()
    {
        gameObject.GetComponent<GUIText>().color = Color.gray;
    }

    void OnMouseUp()
    {
        gameObject.GetComponent<GUIText>().color = Color.white;
        MenuGame.Instance.OffAllMenu();
        GameContext.gameMode = GameContext.MODE_PICKALOSER;
        GameManager.Instance.StartPickALoser();
    }
}
