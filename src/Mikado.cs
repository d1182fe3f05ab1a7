/*
 * One pick-up stick that the player presses and then releases to lift out. GameManager's matrixUps
 * and matrixBehinds lists, indexed by the value given to SetIndex, link the sticks. A stick with
 * an empty matrixUps entry comes out alone and scores; any other drags every stick in that entry
 * along, recursively, and counts as a failed pick. Results go to GameContext and the managers
 * according to the game mode.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Mikado : MonoBehaviour
{
	public int point;

	private int index;

	/// <summary>
	/// Set by Move before it recurses, so a stick reached twice in a chain moves once and ignores
	/// later clicks.
	/// </summary>
	private bool isMoved = false;

	/// <summary>
	/// Local axis of the stick. GetBorder rotates it into world space, and MikadoBorder only uses
	/// its direction, so the length of 100 does not matter.
	/// </summary>
	private Vector3 localForward = new Vector3 (0, 0, 100);

	public void Reset()
	{
		index = 0;
		isMoved = false;
	}

	public void SetIndex(int index)
	{
		this.index = index;
	}

	/// <summary>
	/// Clearing the gray highlight here cancels a press when the pointer leaves before release,
	/// because OnMouseUp stops on white.
	/// </summary>
	void OnMouseExit ()
	{
		transform.renderer.material.color = Color.white;
	}

	void OnMouseDown ()
	{
		if(GameContext.isFreezeGame || isMoved) return;

		transform.renderer.material.color = Color.gray;
	}

    void OnMouseUp()
    {
        if (GameContext.isFreezeGame || isMoved) return;

        // In pick-a-loser mode this label appears on every release, even one that the colour check
        // below then cancels.
        if(GameContext.gameMode == GameContext.MODE_PICKALOSER)
        {
            MenuGame.Instance.ShowText("NEXT PLAYER", Color.white);
        }

        // White means the press was cancelled by OnMouseExit or never started, so nothing is
        // picked.
        if (transform.renderer.material.color == Color.white) return;
        transform.renderer.material.color = Color.white;

        ArrayList up = (ArrayList)GameManager.Instance.matrixUps[index];

        if (up.Count == 0)
        {
            // Removes this stick from the matrixUps list of each stick in its matrixBehinds list,
            // so those sticks can become free.
            ArrayList behind = (ArrayList)GameManager.Instance.matrixBehinds[index];
            for (int i = 0; i < behind.Count; i++)
            {
                ArrayList arr = (ArrayList)GameManager.Instance.matrixUps[(int)behind[i]];
                arr.Remove(index);
            }

            Move(this);

            if (GameContext.gameMode != GameContext.MODE_PICKALOSER)
                MenuGame.Instance.ShowScore(point, Input.mousePosition);
            PickUpSingle();

        }
        else
        {
            Move(this);
            PickUpMultiple();
        }
    }

    /// <summary>
    /// Clean pick. It plays the move sound, adds points, saves a new best score to PlayerPrefs and
    /// refreshes the labels. When the mode's pick count reaches NUM_MIKADOS, the next round starts.
    /// In complete mode the pick goes to MComplete instead.
    /// </summary>
    private void PickUpSingle()
    {
        SoundManager.Instance.PlayMove();
        switch (GameContext.gameMode)
        {
            case GameContext.MODE_SINGLE:
                GameContext.scoreSingle += point;
                GameManager.Instance.TResult.text = "Score: " + GameContext.scoreSingle;

			if (GameContext.bestScoreSingle < GameContext.scoreSingle)
				{
	                GameContext.bestScoreSingle = GameContext.scoreSingle ;
	                    
					PlayerPrefs.SetInt (GameContext.PREF_BEST_SCORE_SINGLE, GameContext.bestScoreSingle);

	                GameManager.Instance.TBestScore.text = "Best: " + GameContext.bestScoreSingle;
	            }

                GameContext.countSingle++;
                if (GameContext.countSingle == GameContext.NUM_MIKADOS)
                {
                    GameManager.Instance.ContinueSingle();
                }
                break;
            case GameContext.MODE_ARCADE :
				// The first arcade pick starts the countdown.
				if (!MenuGame.Instance.MTimer.isActiveTimer)
				{
					MenuGame.Instance.MTimer.StartRunTimer();
				}

                GameContext.scoreArcade += point;
                MenuGame.Instance.MTimer.TScoreArcade.text = "Score: " + GameContext.scoreArcade;

			if (GameContext.bestScoreArcade < GameContext.scoreArcade)
				{
	                GameContext.bestScoreArcade = GameContext.scoreArcade;
	                PlayerPrefs.SetInt(GameContext.PREF_BEST_SCORE_ARCADE, GameContext.bestScoreArcade);
	                MenuGame.Instance.MTimer.TScoreArcadeBest.text = "Best: " + GameContext.bestScoreArcade;
	            }

                GameContext.countArcade++;
                if (GameContext.countArcade == GameContext.NUM_MIKADOS)
                {
                    GameManager.Instance.ContinueArcade();
                }
                break;
            case GameContext.MODE_COMPLETE :
                MenuGame.Instance.MComplete.PickMikado(this);
                break;
        }
    }

    /// <summary>
    /// Pick that dragged other sticks. Single and arcade end as lost, complete mode freezes play
    /// and passes the turn, and any other mode, such as pick-a-loser, only plays the move sound.
    /// </summary>
    private void PickUpMultiple()
    {
        switch (GameContext.gameMode)
        {
            case GameContext.MODE_SINGLE:
            case GameContext.MODE_ARCADE:
                GameContext.isFreezeGame = true;
                MenuGame.Instance.MenuEndGame.SetActive(true);

                ShowAdmob.Instance.ShowInterstitial();

                MenuGame.Instance.ShowText("YOU LOSE", Color.red);
                SoundManager.Instance.PlayGameOver();
                break;
            case GameContext.MODE_COMPLETE:
                GameContext.isFreezeGame = true;
                MenuGame.Instance.MComplete.NextPlayer();
                SoundManager.Instance.PlayMove();
                break;
            default:
                SoundManager.Instance.PlayMove();
                break;
        }
    }

    /// <summary>
    /// Marks mk as moved and unlinks it from the sticks under it. It then lifts the stick and moves
    /// every unmoved stick in its matrixUps list the same way. E.g. if stick 3 lists 5 and stick 5
    /// lists 7, moving 3 also moves 5 and 7, and numMoved grows by 3.
    /// </summary>
    void Move(Mikado mk)
    {
        mk.isMoved = true;
        GameContext.numMoved++;

        ArrayList behind = (ArrayList)GameManager.Instance.matrixBehinds[mk.index];
        for (int i = 0; i < behind.Count; i++)
        {
            ArrayList arr = (ArrayList)GameManager.Instance.matrixUps[(int)behind[i]];
            arr.Remove(mk.index);
        }

        Vector3 pos = mk.gameObject.transform.position;

        // Lifts the stick 100 units over 2 seconds; iTween then calls DestroyMikado by name on
        // this object, which hides it.
        iTween.MoveTo(mk.gameObject, iTween.Hash(
            "y", 100f + pos.y,
            "x", pos.x,
            "z", pos.z,
            "time", 2f,
            "oncomplete", "DestroyMikado"
        ));

        // A copy, because each Move below removes its stick from this list.
        ArrayList up = new ArrayList((ArrayList)GameManager.Instance.matrixUps[mk.index]);
        for (int i = 0; i < up.Count; i++)
        {
            if (!GameManager.Instance.mikados[(int)up[i]].isMoved)
            {
                Move(GameManager.Instance.mikados[(int)up[i]]);
            }
        }

        // In pick-a-loser mode, moving a stick worth 20 points loses the game, whether it was
        // picked directly or dragged along.
        if (mk.point == 20 && GameContext.gameMode == GameContext.MODE_PICKALOSER)
        {
            GameContext.isFreezeGame = true;

            MenuGame.Instance.OffAllMenu();
            MenuGame.Instance.MenuEndGame.SetActive(true);

            ShowAdmob.Instance.ShowInterstitial();

            MenuGame.Instance.ShowText("YOU LOSE", Color.red);
            SoundManager.Instance.PlayGameOver();
        }
    }

    public void DestroyMikado()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Outline of the stick in world space, used to test how it crosses other sticks.
    /// </summary>
    public MikadoBorder GetBorder()
    {
        Vector3 center = transform.position;
        Vector3 direction = transform.rotation * localForward;

        return new MikadoBorder(center, direction);
    }
}
