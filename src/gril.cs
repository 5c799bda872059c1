/*
 * Walks the object right by fSpeed each frame until x passes _Stop, then turns it 180 degrees and
 * sets the animator's "bThrow" flag. OnThrow frees the ball under gravity, gives it an upward push
 * and shows one randomly chosen message texture for five seconds. OnThrowEnd sets the ball's
 * bFreezeZ and puts it at z = 0.
 */
using UnityEngine;
using System.Collections;

public class gril : MonoBehaviour 
{
	public GameObject	 _Ball;
	public float		_Stop = -120f;
	public float		fSpeed = 0.1f;
	public int 			iStep;
	public Texture[]	_Messages;
	
	private bool		_bShowMessage;
	private int			_iCurMessage;
	
	// Use this for initialization
	void Start () 
	{
		_iCurMessage = Random.Range( 0, _Messages.Length );		
	}
	
	void OnGUI()
	{
		if( _bShowMessage )
		{		
			// The message is a quarter of the screen wide and an eighth high, drawn at the top,
			// ending 20 pixels left of the object's screen x.
			GUI.DrawTexture( new Rect( Camera.main.WorldToScreenPoint( transform.position ).x - Screen.width/4 - 20, 0,
				Screen.width/4, Screen.width/8 ), _Messages[ _iCurMessage ] );
		}
	}

	// Update is called once per frame
	void Update () 
	{
		if( iStep == 0 )
		{
			transform.position += Vector3.right * fSpeed;
		}
		
		if( transform.position.x > _Stop && iStep == 0 )
		{
			transform.rotation = Quaternion.Euler( 0.0f, 180.0f, 0.0f );
			iStep = 1;
			GetComponentInChildren<Animator>().SetBool( "bThrow",true );	
		}
	}
	
	void OnThrow()
	{
		_bShowMessage = true;
		
		_Ball.transform.parent = null; 
		_Ball.rigidbody.useGravity = true;
		_Ball.rigidbody.AddForce( Vector3.up * 55.0f );
		StartCoroutine( "OnShowMessageEnd" );
	}
	
	void OnThrowEnd()
	{
		_Ball.GetComponent<Ball>().bFreezeZ = true;
		_Ball.transform.position = new Vector3( _Ball.transform.position.x, _Ball.transform.position.y, 0.0f ); 
	}
	
	IEnumerator OnShowMessageEnd()
	{
		yield return new WaitForSeconds( 5.0f );
		_bShowMessage = false;
	}
}
