/*
 * At Start, launches the object with a random force and spin. When it touches a layer 8 object, it
 * disables its RigidbodyInterface and enables its MovingObject, passing movement over to it.
 */
using System;
using UnityEngine;
using MoreMountains.Tools;

namespace MoreMountains.InfiniteRunnerEngine
{
	public class RandomXY : MonoBehaviour
	{
		private RigidbodyInterface rb;
		public float minX = 1f;
		public float maxX = 1f;
		public float minY = 1f;
		public float maxY = 1f;
		public float minTorque = 10f;
		public float maxTorque = 50f;
		
		
		
		
		// Use this for initialization
		void Start ()
		{
			// The equal default bounds give a fixed force of (1, 1, 0) unless they are changed in
			// the inspector.
			Vector3 vect = new Vector3(UnityEngine.Random.Range(minX, maxX), UnityEngine.Random.Range(minY, maxY), 0f);
			
			
			rb = gameObject.GetComponent<RigidbodyInterface>();
			rb.AddForce(vect);
			gameObject.GetComponent<Rigidbody2D>().AddTorque(UnityEngine.Random.Range(minTorque, maxTorque));
			
		}
		protected virtual void OnTriggerEnter2D(Collider2D other)
		{
			if (other.gameObject.layer == 8) {
				rb.enabled = false;
				MovingObject mo = gameObject.GetComponent<MovingObject>();
				mo.enabled = true;
			}
			
		}
		
		// Update is called once per frame
		void Update ()
		{
			
		}
	}
}
