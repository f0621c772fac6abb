using UnityEngine;

public class clampAngles : MonoBehaviour {
	int angleX;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// angleX is never changed elsewhere, so it starts at 0 and the clamp gives 1 every frame.
		angleX = Mathf.Clamp(angleX, 1, 45);
		transform.eulerAngles = new Vector3(angleX,transform.eulerAngles.y,transform.eulerAngles.z );
	}
}
