/*
 * Lays out the in-game HUD in world space in front of this camera and is the hub other objects
 * reach through GetRoot. Start places a coin icon near the top-left, the score display beside it
 * and a hidden force bar at the right edge. OnGUI draws a pause button while time runs. AddFood
 * stacks collected items under the coin. ShowForceBar shows the bar until two seconds after its
 * last call. OnGameOver picks which window to open.
 */
using UnityEngine;
using System.Collections;

public class UIRoot : MonoBehaviour 
{
	public GameObject	_GoldCoin;
	public GameObject   _GoldScore;
	public GameObject	_ForceBar;
	public GameObject	_OverWndTemplete;
	public GameObject	_HigherScoreWndTemplete;
	public GameObject	_PauseWndTemplete;
	
	public float		_fDistToScreen = 5.0f;
	public float		_fToLeft = 2.0f;
	public float		_fToTop = 2.0f;
	
	public GUISkin		_CustomSkin;
	public Texture		_PauseTex;
	
	private UICoin		_GoldCoinObj;
	private Score		_Score;
	private forcebar	_ForceBarObj;
	// Use this for initialization
	void Start () 
	{
		const float fFov = 30.0f*Mathf.Deg2Rad;	
		// Takes 30 degrees as half the vertical view angle, so fTan is the world height visible at
		// _fDistToScreen. With 5 that gives tan(30°)*5*2 ≈ 5.77, and at 1920x1080 fWorldWidth ≈
		// 5.77/0.5625 ≈ 10.26.
		float fTan = Mathf.Tan( fFov ) * _fDistToScreen * 2; 
		
		float fScaleHOverW = (float) Screen.height / Screen.width;
		float fWorldWidth = fTan / fScaleHOverW;
		
		Vector3	vPos = transform.position + transform.forward * _fDistToScreen;
		// The coin goes (fWorldWidth/2 - _fToLeft) left of the view centre and (fTan/2 - _fToTop)
		// above it, about 3.13 left and 0.89 up with the numbers above.
		vPos += -camera.transform.right * (fWorldWidth/2 - _fToLeft);
		vPos += transform.up * (fTan/2 - _fToTop);
		GameObject uiCoin = (GameObject)Instantiate( _GoldCoin, vPos, transform.rotation  );
		uiCoin.transform.parent = transform;		
		_GoldCoinObj = uiCoin.GetComponent<UICoin>();
		
		vPos += camera.transform.right * 0.45f;
		GameObject uiScoreObj = (GameObject)Instantiate( _GoldScore, vPos, transform.rotation  );
		_Score = uiScoreObj.GetComponent<Score>();
		uiScoreObj.transform.parent = transform;
		
		
		Vector3 vPos2 = transform.position + transform.forward * _fDistToScreen;
		vPos2 += camera.transform.right * (fWorldWidth/2 - _fToLeft);
		GameObject uiForceBar = (GameObject)Instantiate( _ForceBar, vPos2, transform.rotation  );
		
		_ForceBarObj = uiForceBar.GetComponentInChildren<forcebar>();
		uiForceBar.transform.parent = transform;
		
		_ForceBarObj.Show( false );
	}
	
	public UICoin GetCoin()
	{
		return _GoldCoinObj;
	}
	
	public Score GetScore()
	{
		return _Score;
	}
	
	public static UIRoot GetRoot()
	{
		return Camera.main.GetComponentInChildren<UIRoot>();
	}
	
	public static int GetButtonWidth()
	{
		// Integer division, so a screen 1080 pixels high gives 180-pixel buttons.
		return Screen.height/6;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void OnGUI()
	{	
		GUI.skin = _CustomSkin;
		if( Time.timeScale == 1 )
		{
			if( GUI.Button( new Rect( Screen.width-GetButtonWidth()-10,10, GetButtonWidth(),GetButtonWidth() ), string.Empty ) )
			{
				Time.timeScale = 0;
				Instantiate( _PauseWndTemplete,Vector3.zero,transform.rotation );
			}
			
			GUI.DrawTexture( new Rect( Screen.width-GetButtonWidth()-10, 10,GetButtonWidth(),GetButtonWidth() ), _PauseTex ); 
		}
	}
	
	public void AddFood( GameObject obj )
	{	
		//find exited game object 
		Vector3 vPos; 
		Transform t = transform.FindChild( obj.name );
		if( t != null )
		{
			vPos = t.position;
			Destroy( t.gameObject );
		}
		else
		{
			// No child has this name, so the item goes 0.55 below the coin for each Diamond
			// already held, plus one slot. With two held it lands 1.65 below.
			int num = 0;
			Diamond[] d = GetComponentsInChildren<Diamond>();
			if( d != null )
			{
				num = d.Length;
			}
			
			num += 1;
			
			vPos = _GoldCoinObj.transform.position;
			vPos -= camera.transform.up * 0.55f * num;
		}
		
		obj.transform.position = vPos; 
		obj.transform.rotation = camera.transform.rotation;
		obj.transform.parent = transform;
	}
	
	public void OnGameOver()
	{
		// PlayerPrefs.GetInt returns 0 when no score is saved, and a tie does not count as a new
		// high score.
		if( _Score.GetGrossScore() > PlayerPrefs.GetInt( "score" ) )
		{	
			
			PlayerPrefs.SetInt( "score", _Score.GetGrossScore() );
			Instantiate( _HigherScoreWndTemplete,Vector3.zero,transform.rotation );
		}
		else
		{	
			
			Instantiate( _OverWndTemplete,Vector3.zero,transform.rotation );
		}
	}
	
	public static void SetCustomSkin()
	{
		GUI.skin = UIRoot.GetRoot()._CustomSkin;
	}
	
	public void ShowForceBar( float fForce )
	{
		_ForceBarObj.Show( true );
		_ForceBarObj.SetData( fForce );
		
		// Stopping the coroutine by name first restarts the two-second timer, so the bar hides two
		// seconds after the latest call.
		StopCoroutine( "AutoHideForcebar" );
		StartCoroutine( "AutoHideForcebar" );
	}
	
	IEnumerator AutoHideForcebar()
	{
		yield return new WaitForSeconds( 2.0f );
		_ForceBarObj.Show( false );
	}
}
