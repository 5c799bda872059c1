/*
 * Draws the left and right buttons, pressed or not according to SteerSimpleCtrl, and turns them
 * into an axis: GetAxis is minus the ramp for left, plus the ramp for right, and 0 otherwise.
 */
using UnityEngine;
// 添加控制器
public class SteerSimpleCtrlUI : MonoBehaviour
{
	public Texture _LeftButtonTex;
	public Texture _RightButtonTex;
	public Texture _LeftDownButtonTex;
	public Texture _RightDownButtonTex;
	Rect _LeftButtonRect;
    Rect _RightButtonRect;

    SteerSimpleCtrl _ctrl;

    void Start()
    {
		_ctrl = new SteerSimpleCtrl();
		_ctrl.obj = this;
		
		int buttonSize = Screen.height / 5;
		_LeftButtonRect = new Rect(30,Screen.height - buttonSize - 20,buttonSize,buttonSize);
		_RightButtonRect = new Rect(buttonSize + 50,Screen.height - buttonSize - 20,buttonSize,buttonSize);
		// The control's rects sit at y 20 because touch y counts from the bottom while GUI rects
		// count from the top, so both sets cover the same bottom-left corner.
		_ctrl._LeftButtonRect = new Rect(30,20,buttonSize,buttonSize);
		_ctrl._RightButtonRect = new Rect(buttonSize + 50,20,buttonSize,buttonSize);
        Camera.main.GetComponent<TouchInputMgr>().RegisterDrag(_ctrl);
    }

    void Update()
    {
	
    }
	
	void OnGUI()
	{
		if(_ctrl.isLeft())
	        GUI.DrawTexture(_LeftButtonRect,_LeftDownButtonTex);
		else
			GUI.DrawTexture(_LeftButtonRect,_LeftButtonTex);
		if(_ctrl.isRight())
	        GUI.DrawTexture(_RightButtonRect,_RightDownButtonTex);
		else
			GUI.DrawTexture(_RightButtonRect,_RightButtonTex);
	}	

    public static SteerSimpleCtrlUI GetSteer()
    {
        return Camera.main.GetComponentInChildren<SteerSimpleCtrlUI>();
    }
	public float GetAxis()
	{
		if(_ctrl.isLeft())
			return -_ctrl.GetTimeOffset();
		if(_ctrl.isRight())
			return _ctrl.GetTimeOffset();
		return 0;
		
	}

    /// <summary>
    /// SteerSimpleCtrl calls this on touch start and OnEnd on touch end.
    /// </summary>
    public void OnStart(Touch touch)
    {
        
    }
    public void OnEnd(Touch touch)
    {
    }
}
