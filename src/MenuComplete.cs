/*
 * Runs the multi-player mode. Players take turns of up to 31 seconds over three rounds, and each
 * pick adds the stick's points to the current player. Scores are drawn as a column of GUIText
 * copies under the timer, built by Reset. Update counts the turn down and calls NextPlayer at
 * zero. NextPlayer freezes play until OnNextPlayerClick resumes it.
 */
using UnityEngine;

public class MenuComplete : MonoBehaviour {
	const int MAX_TIME_PER_ROUND = 31;
	int curPlayerNumberIndex = 0;
	int curRound = 0;
	public GUIText prefab;
	GUIText[] scoreTexts;
	public GUIText TTimer;
	public int numPlayers = 2;
	int[] scores;
	float countDownTime;
	bool isActiveTimer;
	// Use this for initialization

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The clock runs only after the first pick of a turn, which PickMikado sets.
		if(isActiveTimer) {
			countDownTime -= Time.deltaTime;
			if(countDownTime < 0) {
				// Clamping to exactly 0 lets the equality test below hold on the frame that time
				// runs out.
				countDownTime = 0;
			}
			ShowTime();
			if(countDownTime == 0) {
				NextPlayer();
			}
		}
	}
	public void Reset(int numPlayers) {
		countDownTime = MAX_TIME_PER_ROUND;
		curRound = 0;
		curPlayerNumberIndex = 0;
		this.numPlayers = numPlayers;
		scores = new int[numPlayers];
		// Score texts left from an earlier game are destroyed before the new ones are made.
		if (scoreTexts != null) {
	
				for (int i = 0; i < scoreTexts.Length; i++) {
						if (scoreTexts [i].gameObject != null) {
								GameObject gm = scoreTexts [i].gameObject;
								Destroy (gm);
						}
				}
		}
				scoreTexts = new GUIText[numPlayers];
				float curHeight = ((TTimer.GetScreenRect().height+ TTimer.GetScreenRect().y + 20) * GameContext.ratio)/Screen.height;
				// Built from the last player upward, so player 1 sits highest; GUIText y grows
				// toward the top of the screen.
				for (int i = numPlayers - 1; i >= 0; i--) {
						scores [i] = 0;
						GameObject gm = Instantiate (prefab.gameObject, new Vector3(TTimer.gameObject.transform.position.x,curHeight,0), Quaternion.identity) as GameObject;
						if (gm != null) {
								scoreTexts [i] = gm.GetComponent<GUIText> ();
								gm.transform.parent = this.transform;
								// The next row starts one text height plus 10 pixels higher, given
								// as a fraction of screen height.
								curHeight += (scoreTexts [i].GetScreenRect().height * GameContext.ratio)/Screen.height + 10f / Screen.height;
						}
				}
				
				Show ();
				ShowTime ();
		}
	
	public void Show() {
		this.gameObject.SetActive(true);
		for(int i = 0; i < scoreTexts.Length; i++) {
			if(i == curPlayerNumberIndex) {
				scoreTexts[i].color = Color.white;
			}
			else {
				scoreTexts[i].color = Color.gray;
			}
			scoreTexts[i].text = "" + (i+1) + ". "+scores[i];
		}
	}
	public void NextPlayer() {
		GameContext.isFreezeGame = true;
		isActiveTimer = false;
		countDownTime = MAX_TIME_PER_ROUND;
		// The game ends after the last player's turn in round index 2, the third round.
		if(curRound == 2 && curPlayerNumberIndex == numPlayers-1) {
			MenuGame.Instance.ShowText("END", Color.red);
			EndGame();
		} else {
			// Once every stick has moved, a new pile is dealt.
			if(GameContext.numMoved == GameContext.NUM_MIKADOS) {
				GameManager.Instance.ContinueComplete();
				isActiveTimer = false;
			}
			// With 3 players, index 2 wraps to 0 and the round count goes up.
			curPlayerNumberIndex = (curPlayerNumberIndex+1)%numPlayers;
			if(curPlayerNumberIndex == 0) {
				curRound++;
			}
			MenuGame.Instance.MenuNextPlayer.SetActive(true);
			string str = "";
			switch(curRound) {
				case 0: str = "FIRST";
						break;
				case 1: str = "SECOND";
						break;
				case 2: str = "LAST";
						break;
			}
			MenuGame.Instance.ShowText(str+" ROUND OF PLAYER "+(curPlayerNumberIndex+1), Color.white);
		}
	}
	public void PickMikado(Mikado mk) {
		if(!isActiveTimer) {
			isActiveTimer = true;
		}
		scores[curPlayerNumberIndex] += mk.point;
		Show();
		if(GameContext.numMoved == GameContext.NUM_MIKADOS) {
			GameManager.Instance.ContinueComplete();
			isActiveTimer = false;
		}
	}
	public void OnNextPlayerClick() {
		countDownTime = MAX_TIME_PER_ROUND;
		ShowTime();
		MenuGame.Instance.MenuNextPlayer.SetActive(false);
		GameContext.isFreezeGame = false;
		Show();
	}
	
	void EndGame() {
		MenuGame.Instance.MenuEndGame.SetActive(true);
		ShowAdmob.Instance.ShowInterstitial();
	}
	void ShowTime() {
		int sec = (int)countDownTime;
		// For 9.0625 seconds, sec is 9 and ms is 6, shown as 9.06; ms holds the hundredths and is
		// zero-padded below 10.
		int ms = (int)((countDownTime - sec) *100);
		TTimer.text = "Time: "+sec+"."+(ms >= 10 ? "" + ms : "0"+ms);
	}
}
