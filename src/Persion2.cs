/*
 * Player controller reached through the Common.SingleMono singleton, which Awake registers. Each
 * physics step it sets a vertical drop unless the last move touched ground below. It reads a
 * horizontal input from the keyboard axis on Windows or from the on-screen steer elsewhere. The
 * sum goes to the CharacterController, and the returned flags decide grounding on the next step.
 * Each frame it pins z to its starting value and reports its position to SegmentMgr.
 */
using UnityEngine;

public class Persion2 : Common.SingleMono<Persion2> {
	public GameObject _CommonHatTemplete;
	public GameObject _BigHatTemplete;
	public enum HatType{
		CommonHat,
		BigHat,
	}
	Vector3 _VerticalVector;
	Vector3 _MoveVector;
	float _fGravity = 20f;
	float _fSpeed = 0.25f;
	Animator _RunAnim;
	GameObject _Boy;
	CharacterController _CC;
	CollisionFlags _collisionFlags;
	float _fFixedZPos;
	void Awake()
	{
		SetInstance(this);
	}
	// Use this for initialization
	void Start () {
		_CC = GetComponent<CharacterController>();
		_RunAnim = GetComponentInChildren<Animator>();
		_Boy = _RunAnim.gameObject;
		_fFixedZPos = transform.position.z;
		
	}
	
	
	
	void ApplyGravity()
	{
		if(IsGrounded())
		{
			_VerticalVector = Vector3.zero;
		}
		else
		{
			// The drop is fixed per step, not accumulated, so falling speed stays constant: 20
			// with a 0.02 s step gives 0.4 units per step.
			_VerticalVector = new Vector3(0,-_fGravity * Time.deltaTime,0);
		}
	}
	
	
	
	void ApplyMove()
	{
		float h = 0;
		
		if (Application.platform == RuntimePlatform.WindowsEditor
			|| Application.platform == RuntimePlatform.WindowsPlayer) {
			h = Input.GetAxis("Horizontal");
		}
		else
		{
		 	h = SteerSimpleCtrlUI.GetSteer().GetAxis();
		}

		if(h >= 0)
			_Boy.transform.localRotation = Quaternion.Euler(0,90,0);
		else
		{
			
			_Boy.transform.localRotation = Quaternion.Euler(0,270,0);
		}

		_RunAnim.SetBool("Run",(h != 0));
		// -Vector3.left is +x, so positive h moves right by h * _fSpeed per step.
		_MoveVector = -Vector3.left * h * _fSpeed;
	}
	void FixedUpdate () {
		
		ApplyGravity();
		ApplyMove();
		_collisionFlags = _CC.Move(_MoveVector + _VerticalVector);
	}
	void Update()
	{
		FixedZPos();
		SegmentMgr.GetInstance().CheckRoad(transform.position);
	}
	void FixedZPos()
	{
		transform.position = new Vector3(transform.position.x,transform.position.y,_fFixedZPos);
	}
	bool IsGrounded()
	{
		return (_collisionFlags & CollisionFlags.Below) != 0;
	}
	
	

	
	
	/// <summary>
	/// Replaces the object carrying boyhead with a new copy of the chosen template under the same
	/// parent.
	/// </summary>
	public void SwitchHat(HatType t)
	{
		GameObject hat;
		Transform p = GetComponentInChildren<boyhead>().gameObject.transform.parent;
		
		Destroy(GetComponentInChildren<boyhead>().gameObject);
		
		
		if(t == HatType.BigHat)
			hat = (GameObject)Instantiate(_BigHatTemplete,p.position,Quaternion.Euler(0,0,0));
		else
			hat = (GameObject)Instantiate(_CommonHatTemplete,p.position,Quaternion.Euler(0,0,0));
		hat.transform.parent = p;
	}
	public void SwitchSpeed(float fSpeed)
	{
		// Zero or below restores the default 0.25.
		if(fSpeed <= 0)
			_fSpeed = 0.25f;
		else
			_fSpeed = fSpeed;
	}
	public void Jump(float fHeight)
	{
		GetComponentInChildren<boybody>().Jump(fHeight);
	}
}
