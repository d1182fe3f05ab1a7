/*
 * Unity component whose only method, OnClick, has an empty body and does nothing.
 */
using UnityEngine;

public class OnGroundClick : MonoBehaviour {
	void OnClick(){
	}
}
