/*
 * Pickup that spins about its vertical axis each physics step and reacts to trigger contacts
 * according to its GameObject name. When an object with a Ball component enters, a "BigBall"
 * enlarges the ball and is destroyed, and any other pickup starts flying toward the UI coin object
 * in Update. When it then reaches the UICoin, ingots and coins add score and vanish. "SpeedCoin"
 * and "Hat" instead apply an effect to the Persion2 singleton, are handed to the UI, and run
 * DelayDestory, which shakes them, destroys them and reverts the effect.
 */
using UnityEngine;
using System.Collections;

public class Diamond : MonoBehaviour {
	public float fRotateSpeed = 2f;
	
	/// <summary>
	/// Set by a Ball contact and cleared on arrival for SpeedCoin and Hat; while true, Update moves
	/// the pickup toward the coin.
	/// </summary>
	private bool _bEatting;
	/// <summary>
	/// Distance moved toward the coin per frame; the scale shrinks at 0.06 of this, so 0.4 gives
	/// 0.024 per frame toward 0.3.
	/// </summary>
	public  float _fEattingflySpeed = 0.4f;
	private UICoin _Coin;
	private GameObject _Boy;
	
	/// <summary>
	/// Total seconds a SpeedCoin or Hat effect lasts, including the five one-second shake steps; a
	/// negative value skips the first wait, leaving only the shakes.
	/// </summary>
	public float _ValidTime = -1f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(_bEatting)
		{
			Vector3 p = Vector3.zero;
			switch(gameObject.name)
			{
			case "GoldIngot":
			case "glodcoin": 
			case "SpeedCoin" :
			case "Hat":
				p = GetCoin().transform.position;
				transform.localScale = Vector3.MoveTowards(transform.localScale,new Vector3(0.3f,0.3f,0.3f),_fEattingflySpeed * 0.06f);
				break;
			}
			// A name outside the list leaves p at zero, which counts as no target, so such a
			// pickup stays where it is even while flying.
			if(p != Vector3.zero)
				transform.position = Vector3.MoveTowards(transform.position,p,_fEattingflySpeed);
		}
	}
	
	/// <summary>
	/// Finds the player's boyhead object on first call and caches it.
	/// </summary>
	GameObject GetBoy()
	{
		if(_Boy == null)
		{
			_Boy = Common.SingleMono<Persion2>.GetInstance().GetComponentInChildren<boyhead>().gameObject;
		}
		return _Boy;
	}
	/// <summary>
	/// Caches the coin widget from the UI root so Update does not look it up every frame.
	/// </summary>
	UICoin GetCoin()
	{
		if(_Coin == null)
		{
			_Coin = UIRoot.GetRoot().GetCoin();
		}
		return _Coin;
	}
	void FixedUpdate()
	{
		if(_bRotate)
			transform.RotateAround(transform.position,Vector3.up,fRotateSpeed);
	}
	/// <summary>
	/// Cleared once a SpeedCoin or Hat is collected, so it stops spinning while the UI holds it.
	/// </summary>
	bool _bRotate = true;
	/// <summary>
	/// A Ball contact starts the flight, and the later UICoin contact collects the pickup, so both
	/// branches fire in turn for one pickup.
	/// </summary>
	void OnTriggerEnter( Collider collision) 
	{
		if(collision.gameObject.GetComponent<Ball>() != null)
		{
			switch(gameObject.name)
			{
			case "BigBall":
				collision.gameObject.GetComponent<Ball>().SwitchToBigger();
				Destroy(gameObject);
				break;
			default:
				_bEatting = true;
				
				break;
			}
		}
		else if(collision.gameObject.GetComponent<UICoin>() != null)
		{
			switch(gameObject.name)
			{
			case "GoldIngot":
				UIRoot.GetRoot().GetScore().AddScore(10);
				Destroy(gameObject); break;
			case "glodcoin":		
				UIRoot.GetRoot().GetScore().AddScore(1);
				Destroy(gameObject); break;
			case "SpeedCoin" :
				// Stopping the flight and spin leaves the pickup where AddFood puts it; 0.35
				// replaces the player's 0.25 default speed until DelayDestory resets it.
				_bEatting = false;
				_bRotate = false;
				Common.SingleMono<Persion2>.GetInstance().SwitchSpeed(0.35f);
				UIRoot.GetRoot().AddFood(gameObject);
				transform.localScale = new Vector3(0.15f,0.15f,0.15f);
				StartCoroutine("DelayDestory");
				break;
			case "Hat":
				_bEatting = false;
				_bRotate = false;
				UIRoot.GetRoot().AddFood(gameObject);
				transform.localScale = new Vector3(0.35f,0.35f,0.35f);
				StartCoroutine("DelayDestory");
				Common.SingleMono<Persion2>.GetInstance().SwitchHat(Persion2.HatType.BigHat);

				break;
			}
			
		}
		
	}
	
	
	
	

	/// <summary>
	/// With _ValidTime 10 it waits 5 s, then shakes five times one second apart, so the effect
	/// lasts 10 s. Destroy takes effect at frame end, so the name check below still runs.
	/// </summary>
	IEnumerator DelayDestory()
	{
		if(_ValidTime >= 0)
		yield return new WaitForSeconds(_ValidTime - 5f);
		for(int i = 0;i < 5;i++)
		{
			GetShakeCurve();
			
			yield return new WaitForSeconds(1f);
		}
		
		Destroy(gameObject);
		switch(gameObject.name)
		{
		case "SpeedCoin" :
				// Zero makes SwitchSpeed restore the default speed.
				Common.SingleMono<Persion2>.GetInstance().SwitchSpeed(0);
				break;
			case "Hat":
				Common.SingleMono<Persion2>.GetInstance().SwitchHat(Persion2.HatType.CommonHat);
				break;
		}
	}
	/// <summary>
	/// Makes any rigidbody kinematic so physics does not fight the clip, and returns without
	/// playing when there is no Animation component or one is already playing.
	/// </summary>
	public void GetShakeCurve()
	{
		if(rigidbody != null)
			rigidbody.isKinematic = true;
		if(animation == null)
		{
			return;
		}
		
		if(animation.isPlaying)
		{
			return;
		}
		AnimationCurve curvex1 = AnimationCurve.EaseInOut(0, transform.localPosition.x, 0.5f, transform.localPosition.x + 0.3f);
		AnimationCurve curvex2 = AnimationCurve.EaseInOut(0, transform.localPosition.x + 0.3f, 0.5f, transform.localPosition.x);

		// The x curve goes 0.3 out and back over two 0.5 s halves, then is merged with itself; y
		// and z hold the current values so only x moves.
		AnimationCurve curvex = Common.MergeCurve(0,curvex1,curvex2);
		curvex = Common.MergeCurve(0,curvex,curvex);
		AnimationCurve curvey = AnimationCurve.EaseInOut(0, transform.localPosition.y, 0.5f, transform.localPosition.y);
		AnimationCurve curvez = AnimationCurve.EaseInOut(0,transform.localPosition.z ,0.5f,transform.localPosition.z);
		
		AnimationClip clip = new AnimationClip();
		clip.SetCurve(string.Empty, typeof(Transform), "localPosition.x", curvex);
		clip.SetCurve(string.Empty, typeof(Transform), "localPosition.y", curvey);
		clip.SetCurve(string.Empty, typeof(Transform), "localPosition.z", curvez);
		animation.AddClip(clip, "shake");
		animation.Play("shake");
	}
}
