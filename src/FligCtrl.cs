/*
 * Reads a hold on a jump control and reports it to the _Event object as OnFligStart and OnFligEnd.
 * FligCtrl always registers a SteerCtrl with the camera's TouchInputMgr, which forwards touch
 * start and end back to it. On Windows editor or player builds it also polls the left mouse button
 * itself. GetOffset turns the hold into one number: mouse height travelled on PC, or seconds held
 * times 200 on touch.
 */
using UnityEngine;
//滑屏控制器
public class SteerCtrl : DragCtrl
{
	//对象
    public FligCtrl obj;
	//起始点
	public Vector2 _pStartPoint;
	public float _fCurOffset;
	//跳的按钮
	public Rect _JumpButtonRect;
	private float _fStartTime;
	public float _fCurOffsetTime;
	private bool _bFlig;
	
    public override bool IsHit(Vector2 pos)
    {
        if (_JumpButtonRect.Contains(pos))
            return true;
        return false;
    }
    public override void OnStart(Touch touch)
    {
		_bFlig = true;
		_fStartTime = Time.time;
		_pStartPoint = touch.position;
        obj.OnStart(touch);

    }
    public override void OnDrag(Touch touch)
    {
		_fCurOffsetTime = Time.time - _fStartTime;
		Vector2 offset = touch.position - _pStartPoint;
		_pStartPoint = touch.position;
		// Holds only the vertical move since the previous drag event, not since the touch began.
		_fCurOffset = offset.y ;
    }
    public override void OnEnd(Touch touch)
    {
		_bFlig = false;
		_fCurOffsetTime = Time.time - _fStartTime;
        obj.OnEnd(touch);
    }
	/// <summary>
	/// While held, returns the live hold time; after release, returns the time measured at release.
	/// </summary>
	public float GetTimeOffset()
	{
		if(_bFlig)
			return Time.time-_fStartTime;
		return _fCurOffsetTime;
	}
}
public class FligCtrl : MonoBehaviour
{
	public GameObject _Event;
    public Vector3 _oldPoint;
	public Texture _JumpTex;

    SteerCtrl _ctrl;
	bool _bPC;
	bool _bFlig;
	Rect _JumpButtonRect;
    void Start()
    {
		_bPC = Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer;
		_ctrl = new SteerCtrl();
		_ctrl.obj = this;
        Camera.main.GetComponent<TouchInputMgr>().RegisterDrag(_ctrl);

		int buttonSize = Screen.height / 5;
        int xstartPos = Screen.width - buttonSize - 30;
		_JumpButtonRect = new Rect(xstartPos,Screen.height - buttonSize - 20,buttonSize,buttonSize);
        // Touch positions count y from the bottom while GUI rects count from the top, so the touch
        // rect at y 20 covers the same corner the GUI button is drawn in.
        _ctrl._JumpButtonRect = new Rect(xstartPos, 20, buttonSize, buttonSize);
    }

    void FixedUpdate()
    {
        // 获取翻滚值
		if(_bPC)
		{
			if (Input.GetMouseButtonDown(0))
	        {

				_bFlig = true;
				_oldPoint = Input.mousePosition;
				if(_Event != null)
					_Event.SendMessage("OnFligStart",SendMessageOptions.DontRequireReceiver);
	        }
			if (Input.GetMouseButtonUp(0))
	        {
				_bFlig = false;
				if(_Event != null)
					_Event.SendMessage("OnFligEnd",SendMessageOptions.DontRequireReceiver);
	        }
		}
    }
    
    void OnGUI()
    {
        UIRoot.SetCustomSkin();
        // The button is drawn only at normal time scale, so it disappears while the game is paused
        // or slowed.
        if (Time.timeScale == 1)
        {
            if (GUI.Button(_JumpButtonRect, string.Empty))
            {
            }
            GUI.DrawTexture(_JumpButtonRect,_JumpTex);
        }
    }

    public bool isFlig()
    {
        return _bFlig;
    }
	public static FligCtrl GetFligCtrl()
	{
		return Camera.main.GetComponentInChildren<FligCtrl>();
	}
	public float GetOffset()
	{
		if(_bPC)
			return Input.mousePosition.y - _oldPoint.y;
		// Example: a 0.5 s hold gives 100.
		return _ctrl.GetTimeOffset()*200;
	}
	public void OnStart(Touch touch)
	{
		_bFlig = true;
        if (_Event != null)
            _Event.SendMessage("OnFligStart", SendMessageOptions.DontRequireReceiver);

	}
	public void OnEnd(Touch touch)
	{
		_bFlig = false;
        if (_Event != null)
            _Event.SendMessage("OnFligEnd", SendMessageOptions.DontRequireReceiver);
	}
}
