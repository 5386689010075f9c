/*
 * Forwards each 2D trigger entry to target as methodName, passing the other collider.
 */
using UnityEngine;

public class CollisionMessageBaheviour : MonoBehaviour {

	public string methodName;
	public GameObject target;

	void OnTriggerEnter2D(Collider2D other)
	{

		target.SendMessage (methodName, other, SendMessageOptions.DontRequireReceiver);
	}
}
