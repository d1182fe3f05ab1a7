/*
 * Holds the menu panels and switches them. OffAllMenu hides every panel, ShowText shows a tooltip
 * for two seconds, and ShowScore floats a score label up the screen.
 */
using UnityEngine;
using System.Collections;

public class MenuGame : MonoBehaviour {
	static MenuGame _instance;
	public GameObject MenuMain;
	public GameObject MenuEndGame;
	public GameObject MenuScore;
	public GameObject MenuNextPlayer;
	public MenuTimer MTimer;
	public GameObject MenuCompleteNumPlayers;
	public MenuComplete MComplete;
	public GameObject exitGO;
	public GUIText TooltipText;
	public GUIText ScoreText;
	public static MenuGame Instance {
		get {
			if(_instance == null) {
				_instance = GameObject.FindObjectOfType(typeof(MenuGame)) as MenuGame;
			}
			return _instance;
		}
	}
	// Use this for initialization
	void Start () {
		OffAllMenu();
		MenuMain.SetActive(true);
		exitGO.SetActive(false);
	}
	/// <summary>
	/// exitGO and TooltipText are left as they are here.
	/// </summary>
	public void OffAllMenu() {
		MenuMain.SetActive(false);
		MenuEndGame.SetActive(false);
		MenuScore.SetActive(false);
		MenuNextPlayer.SetActive(false);
		MTimer.gameObject.SetActive(false);
		MenuCompleteNumPlayers.SetActive(false);
		MComplete.gameObject.SetActive(false);
	}
	public void ShowText(string text, Color color) {
		TooltipText.gameObject.SetActive(true);
		TooltipText.text = text;
		TooltipText.color = color;
		// Each call starts its own two-second timer, so an earlier call's timer can hide a newer
		// text sooner.
		StartCoroutine(OffText());
	}
	
	public void ShowScore(int score, Vector3 position) {
		// Pixels become viewport fractions for the GUIText; (240, 180) on a 480x360 screen gives
		// (0.5, 0.5).
		Vector3 vTempSpawnPoint = new Vector3 (position.x / Screen.width, position.y / Screen.height, 0);
		GameObject tScoreText = Instantiate(ScoreText.gameObject, vTempSpawnPoint, Quaternion.identity) as GameObject;
		tScoreText.GetComponent<GUIText>().text = "+"+score;
		// The copy rises 0.2 of the screen over 2 seconds, then iTween calls ClearText on it.
		iTween.MoveBy(tScoreText, iTween.Hash("y", 0.2f, "time", 2f, "oncomplete", "ClearText"));
	}
	IEnumerator OffText() {
		yield return new WaitForSeconds(2f);
		TooltipText.gameObject.SetActive(false);
	}
}
