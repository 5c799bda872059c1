using UnityEngine;

/// <summary>
/// Passes hat collisions to the parent so the head script's handler also runs for the hat.
/// </summary>
public class boyHat : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter(Collision collision) 
	{
		transform.parent.gameObject.SendMessage("OnCollisionEnter",collision,SendMessageOptions.DontRequireReceiver);
	}
	
	
	void OnCollisionExit(Collision collisionInfo) 
	{
		transform.parent.gameObject.SendMessage("OnCollisionExit",collisionInfo,SendMessageOptions.DontRequireReceiver);
	}
	
}
