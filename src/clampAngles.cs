using UnityEngine;

public class clampAngles : MonoBehaviour {
	int angleX;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		angleX = Mathf.Clamp((int)transform.eulerAngles.x, 1, 45);
		transform.eulerAngles = new Vector3(angleX,transform.eulerAngles.y,transform.eulerAngles.z );
	}
}
