/*
 * Destroys the parent of any object that touches this collider, by trigger or by collision, when
 * that parent's tag is listed in cleanUpTags.
 */
using UnityEngine;
namespace MoreMountains.InfiniteRunnerEngine{
	public class SimpleCleanUp : MonoBehaviour {

		public string[] cleanUpTags;
		// Use this for initialization
		void Start () {
			
		}
		protected virtual void OnTriggerEnter2D(Collider2D other)
		{
			destroyObject(other.gameObject);
		}
		protected virtual void OnCollisionEnter2D(Collision2D other)
		{
			destroyObject(other.gameObject);
		}
		/// <summary>
		/// The touching object must have a parent, because the parent, not the object itself, is
		/// tag-checked and destroyed.
		/// </summary>
		void destroyObject(GameObject go){
			foreach(string tag in cleanUpTags){

				GameObject roadPiece = go.transform.parent.gameObject;

				if (roadPiece.tag == tag) {

					Destroy (roadPiece);
				}
			}
		}
		// Update is called once per frame
		void Update () {
			
		}
	}
}
