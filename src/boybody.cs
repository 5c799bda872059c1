using UnityEngine;

public class boybody : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// fHeight is not used; only the animator flag is set.
	/// </summary>
	public void Jump(float fHeight)
	{
		GetComponent<Animator>().SetBool("Jump",true);
	}
	void OnStartJump()
	{
		Debug.Log("OnStartJump");
		
		GetComponent<Animator>().SetBool("Jump",false);
	}
	
	/// <summary>
	/// Animation event: clears the charged force when the jump ends.
	/// </summary>
	void OnEndJump()
	{
		Debug.Log("OnEndJump");
		GetComponentInChildren<boyhead>().ClearAddFace();
	}
}
