using UnityEngine;

public class ScaleText : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
		// Example: 960x640 gives min(2, 1.78) = 1.78, so a size-20 font becomes 35.
		GameContext.ratio = Mathf.Min (Screen.width / 480f, Screen.height / 360f);
        gameObject.GetComponent<GUIText>().fontSize = (int)(gameObject.GetComponent<GUIText>().fontSize * GameContext.ratio);
    }

    // Update is called once per frame
    void Update()
    {
		
    }
}
