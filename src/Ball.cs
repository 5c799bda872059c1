/*
 * Watches a thrown ball and freezes it (no gravity, kinematic) when it should stop, telling the
 * _Event object through SendMessage. It sends OnWillStop when a bounce is too low, after too many
 * bounces, or when the badman instance is further along x than the ball. It sends OnOutScreen when
 * the ball leaves the camera's visible x-range.
 */
using UnityEngine;
using System.Collections;

public class Ball : MonoBehaviour
{
    public int _iHitGroundCount = 0;

    public bool bFreezeZ = false;
    public GameObject _Event;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (bFreezeZ)
			transform.position = new Vector3(transform.position.x,transform.position.y,0);
        if (rigidbody.useGravity)
        {
            UpdateScape();
        }
    }
    void OnCollisionExit(Collision collision)
    {
        if (collision.collider.gameObject.CompareTag("Earth"))
        {
			
			// time and vspeed give the rise of the next bounce under an acceleration of 10, which
			// equals vy²/20: vy 10 gives 5 and keeps bouncing, while vy 8 gives 3.2 and stops.
			float time = gameObject.rigidbody.velocity.y/10;
            float vspeed = gameObject.rigidbody.velocity.y * time - 5f * time * time ;
			// _iHitGroundCount is raised only after this test, so the fourth exit from Earth stops
			// the ball at the latest.
			if(vspeed < 5 || _iHitGroundCount >= 3)
			{
				rigidbody.useGravity = false;
                rigidbody.isKinematic = true;
                _Event.SendMessage("OnWillStop", transform.position);
			}
			//超過豬人的位置
			else if(Common.SingleMono<badman>.GetInstance().transform.position.x > transform.position.x)
			{
				rigidbody.useGravity = false;
                rigidbody.isKinematic = true;
                _Event.SendMessage("OnWillStop", transform.position);
			}
            _iHitGroundCount++;
            

        }
        else
        {
            // Leaving any collider not tagged Earth starts the bounce count over.
            _iHitGroundCount = 0;
        }
    }
    /// <summary>
    /// Sends the nearest screen-edge x with y 0.5. Freezing the ball turns off gravity, so Update
    /// stops calling this and the message goes out once.
    /// </summary>
    void UpdateScape()
    {
        Vector2 range = Camera.main.GetComponent<SmoothFollowCShap>().GetDistance();
        if (transform.position.x < range.x)
        {
            _Event.SendMessage("OnOutScreen", new Vector3(range.x, 0.5f, 0));
            rigidbody.useGravity = false;
            rigidbody.isKinematic = true;
        }
        else
            if (transform.position.x > range.y)
            {
                _Event.SendMessage("OnOutScreen", new Vector3(range.y, 0.5f, 0));
                rigidbody.useGravity = false;
                rigidbody.isKinematic = true;
            }
    }
	public void SwitchToBigger()
	{
		transform.localScale = new Vector3(1.5f,1.5f,1.5f);
		// Scale goes back to 1 ten seconds after the last call; calling again restarts the timer.
		StopCoroutine("BackToCommon");
		StartCoroutine("BackToCommon");
	}
	IEnumerator BackToCommon()
	{
		yield return new WaitForSeconds(10);
		transform.localScale = new Vector3(1,1,1);
	}

}
