/*
 * Deals and settles a pile of sticks and starts each game mode. The Start and Continue methods
 * reset scores and menus and then run CreateMikado. CreateMikado shuffles the sticks, drops them
 * under physics at a high time scale and freezes them. It then fills per-stick tables with the
 * MikadoBorder.GetSecState result of every pair. MenuGame and GameContext carry the menus and the
 * shared state that these steps read and write.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManager : MonoBehaviour {
	public GameObject border;
	static GameManager _instance = null;
	public Mikado[] mikados;
	float index = 0f;
	public GUIText TResult;
	public GUIText TBestScore;
	/// <summary>
	/// One inner list of stick indexes per slot, rebuilt on each deal; each entry in matrixUps has
	/// a reverse entry in matrixBehinds.
	/// </summary>
	public System.Collections.ArrayList matrixUps = new System.Collections.ArrayList();
	public System.Collections.ArrayList matrixBehinds = new System.Collections.ArrayList();
	const float square_size = 25;
	bool isStarted = false;
	public GameObject MikadoParent;
	
	// Use this for initialization
	void Start () {
		RenbeDor.BF.Init(OnInitComplete);
		MikadoParent.SetActive(false);
		// On a 960x640 screen this gives 320*960 / (480*640) = 1.0.
		GameContext.ratio = (320f*Screen.width)/(480f*Screen.height);
	}
	
	
	/// <summary>
	/// Found in the scene on first use, then cached.
	/// </summary>
	public static GameManager Instance {
		get {
			if(_instance == null) {
				_instance = GameObject.FindObjectOfType(typeof(GameManager)) as GameManager;
			}
			return _instance;
		}
	}
	public void OnInitComplete() {
		
	}
	
	public void ContinueSingle() {
		GameContext.countSingle = 0;
		TResult.text = "Score: "+ GameContext.scoreSingle;
		// PlayerPrefs.GetInt returns 0 when the key was never saved.
		GameContext.bestScoreSingle = PlayerPrefs.GetInt(GameContext.PREF_BEST_SCORE_SINGLE);
		TBestScore.text = "Best: "+ GameContext.bestScoreSingle;
		StartCoroutine(CreateMikado());
	}
	
	/// <summary>
	/// Resets the single score, unlike ContinueSingle, which keeps it from pile to pile.
	/// </summary>
	public void StartSingleGame() {
		MenuGame.Instance.exitGO.SetActive(true);
		GameContext.scoreSingle = 0;
		MenuGame.Instance.MenuMain.SetActive(false);
		MenuGame.Instance.MenuScore.SetActive(true);
		MenuGame.Instance.MenuEndGame.SetActive(false);
		ContinueSingle();
	}

	/// <summary>
	/// Does not reset scoreSingle, so an earlier value carries over.
	/// </summary>
	public void StartPickALoser() {
		MenuGame.Instance.exitGO.SetActive(true);
		ContinueSingle();
	}
	
	/// <summary>
	/// Time and score are reset here once per game; ContinueArcade resets only the per-pile count.
	/// </summary>
	public void StartArcade() {
		MenuGame.Instance.exitGO.SetActive(true);
		GameContext.curDownTime = GameContext.MAX_TIME;
		GameContext.scoreArcade = 0;
		MenuGame.Instance.MTimer.Reset();
		ContinueArcade();
	}
	
	public void ContinueArcade() {
		GameContext.countArcade = 0;
		MenuGame.Instance.OffAllMenu();
		MenuGame.Instance.MTimer.gameObject.SetActive(true);
		MenuGame.Instance.MTimer.TScoreArcade.text = "Score: " + GameContext.scoreArcade;
		GameContext.bestScoreArcade = PlayerPrefs.GetInt(GameContext.PREF_BEST_SCORE_ARCADE);
		MenuGame.Instance.MTimer.TScoreArcadeBest.text = "Best: "+ GameContext.bestScoreArcade;
		StartCoroutine(CreateMikado());
	}
	
	public void StartComplete() {
		MenuGame.Instance.exitGO.SetActive(true);
		MenuGame.Instance.OffAllMenu();
		ContinueComplete();
		// StartCoroutine runs CreateMikado only as far as its first wait, so this Reset takes
		// effect before the pile is dealt.
		MenuGame.Instance.MComplete.Reset(MenuGame.Instance.MComplete.numPlayers);
	}
	public void ContinueComplete() {
		StartCoroutine(CreateMikado());
	}

	void ClearMikado() {
		for(int i = 0; i < GameContext.NUM_MIKADOS; i++) {
			mikados[i].Reset();
			if(mikados[i].gameObject != null && mikados[i].gameObject.activeSelf) {
				mikados[i].gameObject.SetActive(false);
			}
		}
	}
	IEnumerator CreateMikado() {
		SoundManager.Instance.StopAll();
		// WaitForSeconds counts scaled time, so at scale 50 the waits of 3 and 6 seconds last
		// about 0.06 and 0.12 seconds of real time while physics runs fast.
		Time.timeScale = 50f;
		border.SetActive(true);
		matrixUps.Clear();
		matrixBehinds.Clear();
		GameContext.isFreezeGame = true;
		isStarted = true;
		
		yield return new WaitForSeconds(3);
		// The sticks are placed frozen and fall only when their constraints are lifted below.
		ShuffleMikados();
		MikadoParent.SetActive(true);
		// Lists are rebuilt after Clear, one per stick slot. The slots must follow ShuffleMikados so
		// the indexes match SetIndex.
		for(int i = 0; i < GameContext.NUM_MIKADOS; i++) {
			matrixUps.Add(new System.Collections.ArrayList());
			matrixBehinds.Add(new System.Collections.ArrayList());
		}
		for(int i = 0; i < GameContext.NUM_MIKADOS; i++) {
			mikados[i].gameObject.rigidbody.constraints = RigidbodyConstraints.None;
		}
		yield return new WaitForSeconds(6);
		GameContext.numMoved = 0;
		Time.timeScale = 1f;
		border.SetActive(false);
		GameContext.isFreezeGame = false;
		for(int q = 0; q < GameContext.NUM_MIKADOS; q++) {
			// Each stick is frozen again before its pairs are tested, so the positions that are
			// read stay put.
			mikados[q].gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			for(int k = q+1; k < GameContext.NUM_MIKADOS; k++) {
				// Each pair is tested once (k > q) and recorded in both tables. SEC_UNDER and SEC_OVER
				// are mirror images, and SEC_NO records nothing.
				int sec = mikados[q].GetBorder().GetSecState(mikados[k].GetBorder());
				if(sec == MikadoBorder.SEC_UNDER) {
					System.Collections.ArrayList qArr = (System.Collections.ArrayList)matrixUps[q];
					qArr.Add(k);
					System.Collections.ArrayList kArr = (System.Collections.ArrayList)matrixBehinds[k];
					kArr.Add(q);
				}else if(sec == MikadoBorder.SEC_OVER) {
					System.Collections.ArrayList kArr = (System.Collections.ArrayList)matrixUps[k];
					kArr.Add(q);
					System.Collections.ArrayList qArr = (System.Collections.ArrayList)matrixBehinds[q];
					qArr.Add(k);
				}
			}
		}
		for(int q = 0; q < GameContext.NUM_MIKADOS; q++) {

			// Sticks drop with the radius of 0.6 set in ShuffleMikados and get 1.2 once settled.
			mikados[q].gameObject.GetComponent<CapsuleCollider>().radius = 1.2f;
		}

		GameContext.isFreezeGame = false;
		MenuGame.Instance.OffAllMenu();
		// MODE_PICKALOSER has no case, so in that mode only OffAllMenu applies.
		switch(GameContext.gameMode) {
		case GameContext.MODE_SINGLE: 
			MenuGame.Instance.MenuScore.SetActive(true);
			MenuGame.Instance.exitGO.SetActive(true);
			break;
		case GameContext.MODE_ARCADE:
			MenuGame.Instance.MTimer.gameObject.SetActive(true);
			// The timer panel is shown, but its countdown is left stopped.
			MenuGame.Instance.MTimer.isActiveTimer = false;
			MenuGame.Instance.exitGO.SetActive(true);
			break;
		case GameContext.MODE_COMPLETE: 
			MenuGame.Instance.exitGO.SetActive(true);
			MenuGame.Instance.MComplete.Show();
			break;
		}
	}
	void ShuffleMikados() {
		// Swaps slot i with a slot in [0, i-1], because Random.Range with int bounds excludes its
		// max; for 31 sticks, i runs from 30 down to 1.
		for(int i = GameContext.NUM_MIKADOS-1; i > 0; i--) {
			int randIndex = Random.Range(0, i);
			Mikado mk = mikados[i];
			mikados[i] = mikados[randIndex];
			mikados[randIndex] = mk;
		}
		for(int i = 0; i < GameContext.NUM_MIKADOS; i++) {
			mikados[i].Reset();
			// SetIndex is called after the shuffle, so each stick's index is its new array slot,
			// matching the table slots.
			mikados[i].SetIndex(i);
			// x and z fall in [-25, 25], the height is 1 to 5, and the yaw below is 0 to 180
			// degrees.
			float x = Random.Range(-square_size, square_size);
			float z = Random.Range(-square_size, square_size);
			float y = Random.Range(1f, 5f);
			mikados[i].gameObject.GetComponent<CapsuleCollider>().radius = 0.6f ;
			mikados[i].gameObject.transform.position = new Vector3(x,y,z);
			mikados[i].gameObject.transform.rotation = Quaternion.identity;
			mikados[i].gameObject.transform.Rotate(new Vector3(0,Random.Range(0f,180f),0));
			mikados[i].gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			mikados[i].gameObject.SetActive(true);
		}
	}
}
