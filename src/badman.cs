/*
 * Chaser character registered as a singleton in Start. While free, it snaps to 30 units behind the
 * player whenever it drops further back, walks for one second after each snap, then idles.
 * OnWillStop and OnOutScreen start a jump toward a target through WalkAndJump. That stops the
 * chasing and plays a generated rising clip, followed by the falling clip from JumpToGround.
 * OnAnimEnd freezes time and reports game over.
 */
using UnityEngine;
using System.Collections;

public class badman : Common.SingleMono<badman> {
	private Animator animator;
	
	
	float fTimer ;

	GameObject _Ball;
	
	public Transform _Head;
	
	/// <summary>
	/// Chasing is on while true; WalkAndJump clears it, and nothing here sets it back.
	/// </summary>
	bool _bMove = true;
	float _Speed = 10f;
	
	/// <summary>
	/// Seconds of the jump animation; half goes to the rising clip and half to the falling one.
	/// </summary>
	static float Jump_Anim_Length = 0.68325f;
	
	/// <summary>
	/// True for one second after each catch-up snap.
	/// </summary>
	bool _bMoving = false;
	Vector3 _JumpPos;
	float _fHeight;
	// Use this for initialization
	void Start () {
		SetInstance(this);
		_Ball = GameObject.Find("CurBall");
		animator = GetComponentInChildren<Animator> ();
		
	}
	
	void FixedUpdate () {
		
		if(_bMove)
		{
			// Player at x 100 and chaser at 60 gives a gap of 40, so the chaser moves to 70;
			// restarting the coroutine makes the walk last one second after the latest snap.
			if(Common.SingleMono<Persion2>.GetInstance().transform.position.x - transform.position.x > 30f)
			{
				transform.position = new Vector3(Common.SingleMono<Persion2>.GetInstance().transform.position.x - 30f,transform.position.y,transform.position.z);
				_bMoving = true;
				StopCoroutine("DelayStopMove");
				StartCoroutine("DelayStopMove");
			}
		}
		
		if(_bMoving && _bMove)
		{
			// Flags change only when the state differs, so the animator is not reset every step.
			if(!animator.GetCurrentAnimatorStateInfo(0).IsName("walk"))
			{
				animator.SetBool("Walk",true);
				animator.SetBool("Idel",false);
			}
		}
		if(!_bMoving && _bMove)
		{
			if(animator.GetCurrentAnimatorStateInfo(0).IsName("walk"))
			{
				animator.SetBool("Walk",false);
				animator.SetBool("Idel",true);
				
			}
		}
	}
	
	IEnumerator DelayStopMove()
	{
		yield return new WaitForSeconds(1f);
		_bMoving = false;
	}
	
	/// <summary>
	/// Started by Walk; switches to idle 0.1 s before the walk clip ends.
	/// </summary>
	IEnumerator OnTimer(){
		
		yield return new WaitForSeconds(fTimer - 0.1f);
		
		animator.SetBool ("Idel", true);
		
	}
	
	void OnAnimEnd()
	{
		Time.timeScale = 0;
		animator.SetBool("Idel",true);
		UIRoot.GetRoot().OnGameOver();
	}
	
	/// <summary>
	/// On screen, both clips move by half the gap, so from x 0 to a target at 20 it rises to 10
	/// then lands on 20. Off screen, it starts 20 behind pos in z at height 1 and covers 10 in each
	/// half.
	/// </summary>
	void OnWillStop(Vector3 pos)
	{
		if(isInScreenScape())
		{
			Vector3 d = (pos - transform.position);
			d = d/2f;
			
			if(transform.position.x > pos.x)
			{
			transform.rotation = Quaternion.Euler(0,270f,0);
				
				
			}
			WalkAndJump(d,5f);
		}
		else
		{
			transform.rotation =   Quaternion.Euler(0,0,0);
			transform.position = new Vector3(pos.x,1f,pos.z) - Vector3.forward * 20;	
			WalkAndJump(Vector3.forward * 10f,5f);
		}
	}
	
	/// <summary>
	/// Off screen, it takes the ball into _Head and starts 10 units to the side of the target away
	/// from the camera. For a target at x 50 with the camera at 40, it starts at 60, rises to 55
	/// and lands at 50, ending at its starting height.
	/// </summary>
	void OnOutScreen(Vector3 target)
	{
		Vector3 pos = Vector3.zero;		
		Transform Hand =  _Head;

		
		
		if(isInScreenScape())
		{
			
			pos = transform.position;
			
			


			if(transform.position.x > target.x)
			{
				
				transform.rotation = Quaternion.Euler(0,270f,0);
				
				
			}
			
			
		}
		else
		{
			if(Camera.main.transform.position.x < target.x)
			{
				_Ball.transform.parent = Hand;
				
				_Ball.transform.localPosition = new Vector3(1.17f,1.19f,1.19f);
				transform.rotation = Quaternion.Euler(0,270f,0);
				pos = target + Vector3.right*10;
			}
			else
			{
				_Ball.transform.parent = Hand;
				
				_Ball.transform.localPosition = new Vector3(2.6f,0.3f,-0.5f);
				transform.rotation = Quaternion.Euler(0,90f,0);
				pos = target - Vector3.right * 10;
				
			}
			
			transform.position = pos;
		}
		WalkAndJump((target - pos) / 2f,target.y);
		
	}
	void OnWalk(){
		
		animator.SetBool("Walk",false);
		
	}
	
	void OnRun(){
		
		animator.SetBool ("Run", false);
		
	}
	void OnGameOver(){
		
		animator.SetBool("GameOver", false);
		
	}
	
	void OnJump(){
		
		
		animator.SetBool ("Jump", false);
		
	}
	
	/// <summary>
	/// Delegates to the main camera's SmoothFollowCShap.
	/// </summary>
	bool isInScreenScape()
	{
		return Camera.main.GetComponent<SmoothFollowCShap>().isInScreenScape(transform.position);
	}

	/// <summary>
	/// Each half lasts 0.68325 / 2 ≈ 0.34 s; the rising clip replaces any clip named "test", and
	/// JumpToGround builds the fall once the rise ends.
	/// </summary>
	void WalkAndJump(Vector3 pos,float fHeight)
	{
		
		_bMove = false;
		_bMoving = false;
		
		StopCoroutine("DelayStopMove");
		
		_JumpPos = pos;
		_fHeight = fHeight;
		animator.SetBool("Jump",true);
		animator.SetBool("Idel",false);
		
		
		fTimer = Jump_Anim_Length / 2;
		
		_Speed = Vector3.Distance(pos,Vector3.zero) / fTimer;
		
		AnimationClip clip = new AnimationClip();
		
		AnimationCurve curvex = AnimationCurve.Linear(0,transform.localPosition.x,fTimer,transform.localPosition.x + pos.x);
		
		AnimationCurve curvey = AnimationCurve.EaseInOut(0,transform.localPosition.y,fTimer,transform.localPosition.y + fHeight);
		
		AnimationCurve curvez = AnimationCurve.Linear(0,transform.localPosition.z ,fTimer,transform.localPosition.z + pos.z);
		
		clip.SetCurve(string.Empty, typeof(Transform), "localPosition.x", curvex);
		
		clip.SetCurve(string.Empty, typeof(Transform), "localPosition.y", curvey);
		
		clip.SetCurve(string.Empty, typeof(Transform), "localPosition.z", curvez);
		
		if( animation.GetClip("test"))
		{
			animation.RemoveClip("test");
		}
		
		animation.AddClip(clip,"test");
			
		animation.Play("test");
		StartCoroutine("JumpToGround");
	}
	
	/// <summary>
	/// Reads the position at the top of the rise, so the fall continues from there by the same
	/// horizontal step and back down by _fHeight.
	/// </summary>
	IEnumerator JumpToGround()
	{
	
		yield return new WaitForSeconds(fTimer);
		AnimationClip clip = new AnimationClip();
		
		AnimationCurve curvex = AnimationCurve.Linear(0,transform.localPosition.x,fTimer,transform.localPosition.x + _JumpPos.x);
		
		AnimationCurve curvey = AnimationCurve.EaseInOut(0,transform.localPosition.y,fTimer,transform.localPosition.y - _fHeight);
		
		AnimationCurve curvez = AnimationCurve.Linear(0,transform.localPosition.z ,fTimer,transform.localPosition.z + _JumpPos.z);
		
		clip.SetCurve(string.Empty, typeof(Transform), "localPosition.x", curvex);
		
		clip.SetCurve(string.Empty, typeof(Transform), "localPosition.y", curvey);
		
		clip.SetCurve(string.Empty, typeof(Transform), "localPosition.z", curvez);
		if( animation.GetClip("test"))
		{
			animation.RemoveClip("test");
		}
		animation.AddClip(clip,"test");
	
		animation.Play("test");
	
	}
		
	/// <summary>
	/// At 30 units per second, a distance of 15 takes 0.5 s, and OnTimer switches to idle at 0.4 s.
	/// </summary>
	void Walk(Vector3 pos)
	{	
		
		_Speed = 30f;
		
		animator.SetBool("Idel",false);
		animator.SetBool("GameOver",true);

		fTimer = Vector3.Distance(pos,Vector3.zero) / _Speed;
		
		
		
		AnimationClip clip = new AnimationClip();
		
		AnimationCurve curvex = AnimationCurve.Linear(0,transform.localPosition.x,fTimer,transform.localPosition.x + pos.x);
		
		AnimationCurve curvey = AnimationCurve.Linear(0,transform.localPosition.y,fTimer,transform.localPosition.y + pos.y);
		
		AnimationCurve curvez = AnimationCurve.Linear(0,transform.localPosition.z ,fTimer,transform.localPosition.z + pos.z);
		
		clip.SetCurve(string.Empty, typeof(Transform), "localPosition.x", curvex);
		
		clip.SetCurve(string.Empty, typeof(Transform), "localPosition.y", curvey);
		
		clip.SetCurve(string.Empty, typeof(Transform), "localPosition.z", curvez);			
		
		
		animation.RemoveClip("test");
		animation.AddClip(clip,"test");
		
		animation.Play("test");
		
		Debug.Log("Walk distance timer is " + fTimer.ToString());
		
		StartCoroutine ("OnTimer");
		
	}
	
}
