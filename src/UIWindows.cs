/*
 * Shows an end or pause window that drops in from above the screen to the centre, with a column of
 * square buttons at the bottom-right. Reset reloads scene 1, home loads scene 0, and a third slot
 * holds share or resume when _bShare or _bPause is set. Each button first sets Time.timeScale back
 * to 1, because UIRoot's pause button sets it to 0.
 */
using UnityEngine;

public class UIWindows : MonoBehaviour 
{
	public Vector2		_WindowSize;
	
	public Texture		_ResetButtonTex;
	public Texture		_HomeButtonTex;
	public Texture		_BackgroundTex;
	public Texture		_ShareTex;
	public Texture		_PauseTex;
	
	public bool			_bPause;
	public bool			_bShare;
	
	private int			iStartY;
	private int			iStartX;
	private Vector2     _CurPos;
	// Use this for initialization
	void Start () 
	{
		_WindowSize.x = Screen.height;
		_WindowSize.y = Screen.height*0.75f;
		
		// At 1920x1080 the window is 1080 by 810 and its centred corner is (420, 135). It starts
		// at y -810, fully above the screen.
		iStartX = (Screen.width - (int)_WindowSize.x)/2;
		iStartY = (Screen.height - (int)_WindowSize.y)/2;
		
		_CurPos = new Vector2( iStartX, -_WindowSize.y );
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The step is a fixed 3.4 pixels per frame that time scale does not affect, so the window
		// still slides in while the game is paused.
		_CurPos = Vector2.MoveTowards( _CurPos, new Vector2( iStartX,iStartY ), 3.4f );
	}
	
	void OnGUI()
	{
		UIRoot.SetCustomSkin();
		
		GUI.Window( 3, new Rect( _CurPos.x,_CurPos.y, _WindowSize.x, _WindowSize.y ), OnDetailWindow, string.Empty );
		
		//reset current 
		if( GUI.Button( new Rect( Screen.width-UIRoot.GetButtonWidth()-10, Screen.height-UIRoot.GetButtonWidth()-10, UIRoot.GetButtonWidth(),UIRoot.GetButtonWidth() ), string.Empty ) )
		{
			Time.timeScale = 1;
			Application.LoadLevel( 1 );
		}
		GUI.DrawTexture( new Rect( Screen.width-UIRoot.GetButtonWidth()-10, Screen.height-UIRoot.GetButtonWidth()-10, UIRoot.GetButtonWidth(),UIRoot.GetButtonWidth() ), _ResetButtonTex );
		
		//home
		if( GUI.Button( new Rect( Screen.width-UIRoot.GetButtonWidth()-10, Screen.height-UIRoot.GetButtonWidth()-20-UIRoot.GetButtonWidth(), UIRoot.GetButtonWidth(),UIRoot.GetButtonWidth() ), string.Empty ) )
		{
			Time.timeScale = 1;
			Application.LoadLevel( 0 );
		}
		GUI.DrawTexture( new Rect( Screen.width-UIRoot.GetButtonWidth()-10, Screen.height-UIRoot.GetButtonWidth()-20-UIRoot.GetButtonWidth(), UIRoot.GetButtonWidth(),UIRoot.GetButtonWidth() ), _HomeButtonTex );
		
		//share
		if( _bShare )
		{
			// Share and resume use the same rect, three button widths plus 30 pixels above the
			// bottom edge.
			if( GUI.Button( new Rect( Screen.width-UIRoot.GetButtonWidth()-10, Screen.height-UIRoot.GetButtonWidth()*3-30, UIRoot.GetButtonWidth(),UIRoot.GetButtonWidth() ), string.Empty ) )
			{
				Time.timeScale = 1;
			}
			GUI.DrawTexture( new Rect( Screen.width-UIRoot.GetButtonWidth()-10, Screen.height-UIRoot.GetButtonWidth()*3-30, UIRoot.GetButtonWidth(),UIRoot.GetButtonWidth() ), _ShareTex  );
		}
		
		//resume
		if( _bPause )
		{
			// Resume only restarts time and removes this window, so the scene is left as it was.
			if( GUI.Button( new Rect( Screen.width-UIRoot.GetButtonWidth()-10, Screen.height-UIRoot.GetButtonWidth()*3-30, UIRoot.GetButtonWidth(),UIRoot.GetButtonWidth() ), string.Empty ) )
			{
				Time.timeScale = 1;
				Destroy( gameObject );
			}
			GUI.DrawTexture( new Rect( Screen.width-UIRoot.GetButtonWidth()-10, Screen.height-UIRoot.GetButtonWidth()*3-30, UIRoot.GetButtonWidth(),  UIRoot.GetButtonWidth() ), _PauseTex );
		}
	}
	
	void OnDetailWindow( int id )
	{
		GUI.DrawTexture( new Rect( 0, 0,_WindowSize.x,_WindowSize.y  ),  _BackgroundTex );
	}
}
