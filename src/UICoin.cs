using UnityEngine;

/// <summary>
/// Holds no logic; UIRoot uses it as the anchor whose position places collected items.
/// </summary>
public class UICoin : MonoBehaviour 
{
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
