/*
 * Builds a number display from one NumberTemplete instance per glyph, each parented under this
 * object, and keeps a running total. Start shows "+0". AddScore adds to the total, destroys every
 * child glyph and redraws through ShowScore, which lays out a '+' sign and then the digits, all
 * facing the main camera.
 */
using UnityEngine;

public class Score : MonoBehaviour 
{
	public GameObject	NumberTemplete;
	
	private int 		_iGrossScore;
	
	public float fWidth = 0.4f;
	public float fSize = 0.5f;
	
	// Use this for initialization
	void Start () 
	{	
		ShowScore( '+', 0, Color.yellow );
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public int GetGrossScore()
	{
		return _iGrossScore;
	}
	
	public void CreateDataControl( int iData, Color color  )
	{
		Vector3 vPos = transform.position;

		string strScore = iData.ToString();
		
		char[] arrays = strScore.ToCharArray();
		
		foreach( char c in arrays )
		{
			GameObject uiNumber = (GameObject)Instantiate( NumberTemplete,vPos,transform.rotation  ); 
			uiNumber.transform.localScale = new Vector3( fSize, fSize, fSize );
			uiNumber.transform.parent = transform;
			uiNumber.renderer.material.color = color;
			vPos += transform.right*fWidth;
			
			// c - '0' turns a digit character into its value from 0 to 9, which ZFUINumber uses as
			// a texture index.
			uiNumber.GetComponent<ZFUINumber>().SetNumber( c - '0' );
		}
	}
	
	public void AddScore( int iScore )
	{
		_iGrossScore += iScore;
		
		//clean all children
		for( int i = 0; i < transform.childCount; i ++ )
		{
			// Destroy waits until the end of the frame, so childCount does not shrink while this
			// loop runs, and every old glyph is removed.
			Destroy( transform.GetChild( i ).gameObject );
		}
		
		ShowScore('+', _iGrossScore, Color.yellow );
	}
	
	public void ShowScore( char cType, int iScore, Color color )
	{
		Vector3 vPos = transform.position;
		
		const float fXDist = 0.0f;
		const float fYDist = 0.0f;
		const float fZDist = 0.0f;
		
		vPos = new Vector3( vPos.x + fXDist, vPos.y + fYDist, vPos.z + fZDist );
		
		string strScore = iScore.ToString();
		char[] arrays = strScore.ToCharArray();
		
		// Each glyph faces the camera and sits fWidth further along the camera's right axis than
		// the one before. For 42 with fWidth 0.4, '+' is at the origin, '4' at 0.4 and '2' at 0.8.
		Quaternion quatRot = Quaternion.LookRotation( -Camera.main.transform.forward, Camera.main.transform.up );
		GameObject uiFlag = (GameObject)Instantiate( NumberTemplete,vPos,quatRot  ); 
		uiFlag.transform.localScale = new Vector3( fSize, fSize, fSize );
		uiFlag.renderer.material.color = color;
		uiFlag.transform.parent = transform;
		uiFlag.GetComponent<ZFUINumber>().ShowChar( cType );
		
		vPos += Camera.main.transform.right*fWidth;
		
		foreach( char c in arrays )
		{
			GameObject uiNumber = (GameObject)Instantiate( NumberTemplete,vPos,quatRot);
			uiNumber.transform.localScale = new Vector3( fSize, fSize*1.2f, fSize );
			uiNumber.transform.parent = transform;
			uiNumber.renderer.material.color = color;
			vPos += Camera.main.transform.right*fWidth;
			
			uiNumber.GetComponent<ZFUINumber>().ShowScore( c - '0' );
		}
	}
}
