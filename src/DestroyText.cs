/*
 * Hides its own object; ShowScore's tween calls ClearText by name when the move ends.
 */
using UnityEngine;

public class DestroyText : MonoBehaviour {

	public void ClearText() {
		gameObject.SetActive(false);
	}
		
}
