/*
 * Sends MethodName to targetObject on a mouse press; a missing receiver is ignored.
 */
using UnityEngine;

public class ButtonMessageBehaviour : MonoBehaviour {

	public string MethodName;
	public GameObject targetObject;


	void OnMouseDown()
	{
		targetObject.SendMessage (MethodName,SendMessageOptions.DontRequireReceiver);
	}


}
