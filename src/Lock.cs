/*
 * Shows a level button as locked or unlocked from the Levels row whose id is levelID. A completed
 * value of 0 disables the Button, switches both sprites to their locked versions, shows the lock
 * message and centers the icon; any other value enables the Button with the unlocked sprites.
 */
using UnityEngine;
using System.Collections.Generic;
using MoreMountains.Tools;
using MoreMountains.InfiniteRunnerEngine;
using UnityEngine.UI;

public class Lock : MonoBehaviour
{
	public int levelID;
	public SimpleSQL.SimpleSQLManager dbManager;
	public Sprite lockSprite;
	public Sprite lockSpriteIcon;
	public Sprite unLockSprite;
	public Sprite unlockSpriteIcon;
	public Image imageChild;		
	public bool lockBool = true;
	public Text textChild;
	public GameObject lockMessage;
	private List<Levels> levels;
	private Button btn;
	private Image image;
	
	// Use this for initialization
	void Start ()
	{
		
		string sql = "SELECT * FROM Levels WHERE id = ?";
		levels = dbManager.Query<Levels>(sql, levelID);
		// Only the first returned row is used, and an empty result makes this index throw.
		if (levels [0].completed == 0) {
			btn = gameObject.GetComponent<Button> ();
			btn.enabled = false;
			image = gameObject.GetComponent<Image> ();
			image.sprite = lockSprite;
			lockMessage.SetActive(true);
			imageChild.sprite = lockSpriteIcon;
			imageChild.rectTransform.localPosition = Vector3.zero;
			
			
		} else {
			btn = gameObject.GetComponent<Button> ();
			btn.enabled = true;
			image = gameObject.GetComponent<Image> ();
			image.sprite = unLockSprite;
			lockMessage.SetActive(false);
			imageChild.sprite = unlockSpriteIcon;
			
		}
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
