/*
 * Shows one glyph on its renderer by swapping the material's main texture. ShowScore and ShowChar
 * pass through to set a digit from _TextureArray or the plus sign.
 */
using UnityEngine;

public class ZFUINumber : MonoBehaviour 
{
	public Texture[]	_TextureArray;	
	public Texture		_PlusFlag;
	
	public float		_fTime = 5.0f;
	public float		_fHeight = 10.0f;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	public void SetNumber( int iNumber )
	{
		// iNumber indexes the array directly, so entry n must hold the texture for digit n.
		renderer.material.mainTexture = _TextureArray[ iNumber ];
	}
	
	public void SetChar( char c )
	{
		// Only '+' is handled, and any other character leaves the texture unchanged.
		switch( c )
		{
		case '+':
			renderer.material.mainTexture = _PlusFlag;
		break;
		}
	}
	
	void SetAnimation()
	{
		// Builds a clip that raises the glyph _fHeight in local y and fades the material alpha
		// from 1 to 0 over _fTime seconds. The x and z curves keep their start values, and the
		// object is destroyed when the clip ends.
		AnimationClip newClip = new AnimationClip();
		AnimationCurve x = AnimationCurve.EaseInOut( 0.0f, transform.localPosition.x, _fTime, transform.localPosition.x );
		AnimationCurve y = AnimationCurve.EaseInOut( 0.0f, transform.localPosition.y, _fTime, transform.localPosition.y + _fHeight );
		AnimationCurve z = AnimationCurve.EaseInOut( 0.0f, transform.localPosition.z , _fTime, transform.localPosition.z );
		
		newClip.SetCurve( "", typeof( Transform ), "localPosition.x", x );
		newClip.SetCurve( "", typeof( Transform ), "localPosition.y", y );
		newClip.SetCurve( "", typeof( Transform ), "localPosition.z", z );
		
		AnimationCurve a = AnimationCurve.EaseInOut( 0.0f, 1.0f,  _fTime, 0.0f );
		newClip.SetCurve( "", typeof( Material ), "_Color.a", a );
		
		
		animation.AddClip( newClip, newClip.name );
		animation.Play( newClip.name );
		
		Destroy( gameObject, _fTime );
	}
	
	public void ShowScore( int iNumber )
	{
		SetNumber( iNumber);
	}
	
	public void ShowChar( char c )
	{
		SetChar( c );
	}
}
