/*
 * Draws a bar whose length follows a value from 0 to 1 by rewriting its quad mesh. Show turns it
 * on or off together with its child named "background".
 */
using UnityEngine;

public class forcebar : MonoBehaviour 
{
	
	public float		_fTest = 0.9f;
	
	private float 		_fH;
	// Use this for initialization
	void Start () 
	{
		//calcute plan size 
		Mesh m = GetComponent<MeshFilter>().mesh; 
		Vector3[] vert = new Vector3[4];
		
		for( int i = 0; i < 4; i ++ )
		{
			vert[i] = new Vector3( m.vertices[i].x, m.vertices[i].y, m.vertices[i].z );
		}
		
		// _fH is the full bar length, read once from the untouched mesh. SetData later shrinks
		// this same mesh, so a later reading would give the current length instead.
		_fH = vert[0].x - vert[1].x;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	public void SetData( float fPersent )
	{
		if( fPersent < 0.0f )
		{
			fPersent = 0.0f;
		}
		else if( fPersent > 1.0f )
		{
			fPersent = 1.0f;
		}
		
		Mesh m = GetComponent<MeshFilter>().mesh; 
		
		Vector3[] vert = new Vector3[4];
		
		for( int i = 0; i < 4; i ++ )
		{
			vert[i] = new Vector3( m.vertices[i].x, m.vertices[i].y, m.vertices[i].z );
		}	
		// Vertices 0 and 2 stay fixed while 1 and 3 move toward them, and the UVs crop the texture
		// to match. At 0.5, both the bar and its texture are cut to half length.
		vert[1].x = vert[0].x - _fH * fPersent;
		vert[3].x = vert[2].x - _fH * fPersent;
		
		
		Vector2[] uv = new Vector2[4];
		
		uv[ 0 ].x = 0.0f;  uv[ 0 ].y = 1.0f; 
		uv[ 1 ].x = fPersent;  uv[ 1 ].y = 1.0f; 
		uv[ 2 ].x = 0.0f;  uv[ 2 ].y = 0.0f; 
		uv[ 3 ].x = fPersent;  uv[ 3 ].y = 0.0f; 
			
		int[] Triangle = new int[6];
		
		Triangle[ 0 ] = 0;
		Triangle[ 1 ] = 1;
		Triangle[ 2 ] = 3;
		
		Triangle[ 3 ] = 0;
		Triangle[ 4 ] = 3;
		Triangle[ 5 ] = 2;
		
		
		Vector3[] normals = new Vector3[4];
		for( int i = 0; i < 4; i ++ )
		{
			normals[i] = new Vector3( 0.0f, 0.0f, 1.0f );
		}
			
		m.vertices = vert;
		m.triangles = Triangle; 
		m.uv = uv;
		m.normals = normals;
	}
	
	public void Show( bool bShow )
	{
		renderer.enabled = bShow;
		
		transform.FindChild( "background" ).renderer.enabled = bShow;
	}
}
