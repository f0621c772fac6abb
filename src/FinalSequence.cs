/*
 * Plays the ship horn and starts a 15-second tween moving the ship 60 units right. Three seconds
 * in, vespaGuy slides 30 units right in half a second, and when that finishes the end text rises
 * 25 units.
 */
using UnityEngine;
using MoreMountains.InfiniteRunnerEngine;
using MoreMountains.Tools;

public class FinalSequence : MonoBehaviour {
	public GameObject ship, vespaGuy, endText;
	public AudioClip shipHorn;
	// Use this for initialization
	void Start () {
		EazyTools.SoundManager.SoundManager.PlaySound(shipHorn);
		LeanTween.move (ship, new Vector2 (ship.transform.position.x + 60.0f, ship.transform.position.y), 15.0f);
		LeanTween.delayedCall (vespaGuy, 3.0f, () => {
			LeanTween.move(vespaGuy, new Vector2(vespaGuy.transform.position.x + 30.0f, vespaGuy.transform.position.y), 0.5f).setOnComplete(runAction);

		});
	}

	void runAction(){
		LeanTween.move (endText, new Vector2 (endText.transform.position.x, endText.transform.position.y + 25.0f), 1.0f);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
