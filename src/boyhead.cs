/*
 * Head collider that bounces the ball and charges extra bounce from fling input. Start makes this
 * object FligCtrl's _Event target. When a fling starts with the ball within _AddFaceRange, the
 * player jumps, and until OnFligEnd each physics step sets _AddFace from the fling offset and
 * shows it on the force bar. When the ball leaves the head, OnCollisionExit pushes it upward with
 * _JumpForce plus any charge.
 */
using UnityEngine;

public class boyhead : MonoBehaviour {
	
	
	
	public float _JumpForce = 5;
	
	public float _ForceFactor = 0.2f;
	
	public float _AddFaceRange = 4f;
	
	bool _bAddForce = false;
	
	
	float _fLastBigestForce = 0;
	float _AddFace = 0;
	
	GameObject _Ball;
	
	FligCtrl _Flig;
	
	const float MAX_ADDFORCE = 50;
	
	void Start () {
		
		_Ball = GameObject.Find("CurBall");
		_Flig = FligCtrl.GetFligCtrl();
		_Flig._Event = gameObject;
	}
	
	void FixedUpdate () {
		
		
		
		if(_bAddForce)
		{		
			float af = FligCtrl.GetFligCtrl().GetOffset();
			af *= _ForceFactor;
			_AddFace = af;
			
			// A charge of 50 fills the bar.
			UIRoot.GetRoot().ShowForceBar(_AddFace / MAX_ADDFORCE);
		}
	
		
	}
	
	void OnFligStart()
	{
		Vector3 pos = collider.bounds.center;
		
		Debug.Log("OnFligStart" + pos.ToString());
		if(Vector3.Distance(pos,_Ball.transform.position) < _AddFaceRange)
		{
			_bAddForce = true;
			Common.SingleMono<Persion2>.GetInstance().Jump(5f);
			float af = FligCtrl.GetFligCtrl().GetOffset();
			af *= _ForceFactor;
			
			_AddFace = af;
		}
	}
	
	public void OnFligEnd()
	{
			_bAddForce = false;
	}
	
	public void ClearAddFace()
	{
		_AddFace = 0;
	}
	
	void OnCollisionExit(Collision collisionInfo) {
		
		float fJump = _JumpForce;
		
		if(_AddFace != 0)
		{
			fJump += _AddFace;
			
			Debug.Log(" touch time is " + _AddFace.ToString() + collisionInfo.contacts.ToString());
			
			_AddFace = 0;
		}
		
		
		_bAddForce = false;
		
		float fVelocityY = collisionInfo.collider.rigidbody.velocity.y;
		// Upward speed above 12 gets no push. Between 0 and 6 it gets an extra amount: speed 2
		// adds (6 - 2) / 0.22 ≈ 18.2. Falling or 6 to 12 keeps the base push.
		if( fVelocityY > 12)
		{
			fJump = 0;
		}
		else if(fVelocityY >= 0 && fVelocityY < 6)////Move On Ground
		{
			
			float fDistance = 6f - fVelocityY;
			fJump +=  fDistance / 0.22f;
			Debug.Log ("boy haed OnCollisionExit " + collisionInfo.collider.rigidbody.velocity.ToString()  + "add force " + fJump.ToString());
		}
	
		_fLastBigestForce = fJump;
				
		collisionInfo.collider.rigidbody.AddForce(Vector3.up * fJump);
	}
	
	void OnGUI()
	{
		
		
	}
	
	public bool isSaveForce()
	{
		return _bAddForce;
	}
}
