/*
 * Road piece that caches the combined bounds of its object tree and the x offset of its pivot from
 * their centre. MoveTo then places it by where its centre should go and refreshes the bounds.
 * SegmentMgr uses these bounds for player containment and for butting segments end to end.
 */
using UnityEngine;

public class Segment : MonoBehaviour {
	float _fCurDistance;
	
	public int _ID;
	Bounds _CurBounds;
	float _fOffsetCenter;
	void Awake()
	{
		_CurBounds = Common.GetAllBounds(gameObject);
		
		_fOffsetCenter = transform.position.x - _CurBounds.center.x;		
	}
	
	public Bounds GetBounds()
	{
		return _CurBounds;		
	}
	

	public bool isInScene(Vector3 p)
	{		
		return gameObject.activeSelf && _CurBounds.Contains(p);
	}
	public void MoveTo(float fPosX)
	{
		transform.position = new Vector3(fPosX  + _fOffsetCenter,transform.position.y,transform.position.z);
		_CurBounds = Common.GetAllBounds(gameObject);
		
	}
	public bool isFar(Segment s)
	{
		return _CurBounds.center.x > s._CurBounds.center.x;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
