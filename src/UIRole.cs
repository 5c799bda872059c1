/*
 * Slides a square texture, Screen.height*_fSize on a side, from _StartPos to _TargetPos. Both
 * positions are fractions of the screen and mark the texture's centre.
 */
using UnityEngine;

public class UIRole : MonoBehaviour 
{
	public Vector2		_StartPos;
	public Vector2		_TargetPos;
	
	public float		_fSize = 1.0f;
	
	public float		_fSpeed = 3.4f;
	
	public Texture		_BackgroundTex;
	
	private int			iStartY;
	private int			iStartX;
	private Vector2		_WindowSize;
	private Vector2     _CurPos;
	
	private Vector2		_TargetPosScreen; 
	// Use this for initialization
	void Start () 
	{
		_WindowSize.x = Screen.height*_fSize;
		_WindowSize.y = Screen.height*_fSize;
		
		_TargetPosScreen = new Vector2( Screen.width * _TargetPos.x - _WindowSize.x/2, Screen.height * _TargetPos.y - _WindowSize.y/2 );
		_CurPos = new Vector2( Screen.width * _StartPos.x - _WindowSize.x/2, Screen.height * _StartPos.y - _WindowSize.y/2 );
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Moves a fixed _fSpeed pixels per frame that time does not scale, so the slide depends on
		// frame rate and still runs when Time.timeScale is 0.
		_CurPos = Vector2.MoveTowards( _CurPos, _TargetPosScreen, _fSpeed ); 
	}
	
	void OnGUI()
	{
		GUI.DrawTexture( new Rect( _CurPos.x, _CurPos.y, _WindowSize.x, _WindowSize.y  ),  _BackgroundTex);
	
	}
}
