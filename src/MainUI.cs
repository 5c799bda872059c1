/*
 * Draws a square button in the bottom-right corner, one sixth of the screen height wide, with
 * _GoButton drawn over it; clicking it sets Time.timeScale back to 1 and loads scene index 1.
 */
using UnityEngine;

public class MainUI : MonoBehaviour 
{
	public Texture		_GoButton;
	public GUISkin		_CustomSkin;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void OnGUI()
	{
		GUI.skin = _CustomSkin;	
		if( GUI.Button( new Rect( Screen.width-UIRoot.GetButtonWidth()-10, Screen.height-UIRoot.GetButtonWidth()-10, UIRoot.GetButtonWidth(),UIRoot.GetButtonWidth() ), string.Empty ) )
		{
			Time.timeScale = 1;
			Application.LoadLevel( 1 );
		}
		
		GUI.DrawTexture( new Rect( Screen.width-UIRoot.GetButtonWidth()-10, Screen.height-UIRoot.GetButtonWidth()-10, UIRoot.GetButtonWidth(),UIRoot.GetButtonWidth() ), _GoButton );
	}
}
