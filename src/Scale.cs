/*
 * Stretches this object horizontally to match the screen's aspect ratio against 480 by 320, and
 * stores that ratio in GameContext.
 */
using UnityEngine;

public class Scale : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
		// E.g. a 960x640 screen gives 1, and 1136x640 gives about 1.18.
		GameContext.ratio = (float)(320 * Screen.width) / (480 * Screen.height);

        float xScale = transform.localScale.y * GameContext.ratio;
        float xPos = transform.localPosition.x * GameContext.ratio;

        transform.localScale = new Vector3(xScale, transform.localScale.y, 1);
        transform.localPosition = new Vector3(xPos, transform.localPosition.y, 0);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
