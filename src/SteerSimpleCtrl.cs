/*
 * Left and right hold buttons for touch. A button stays pressed only while the finger is over it,
 * and GetTimeOffset ramps from 0 to 1 over the first quarter second of the hold.
 */
using UnityEngine;
// 添加控制器
public class SteerSimpleCtrl : DragCtrl
{
	public SteerSimpleCtrlUI obj;
	public Rect _LeftButtonRect;
    public Rect _RightButtonRect;
	private bool _bTap;
	private Vector2 _pCurPoint;
	private float _fStartTime;
	public float _fCurOffsetTime;
    public override bool IsHit(Vector2 pos)
    {
		if (_LeftButtonRect.Contains(pos) || _RightButtonRect.Contains(pos))
            return true;
        return false;
    }
    public override void OnStart(Touch touch)
    {
		_fStartTime = Time.time;
		_bTap = true;
		_pCurPoint = touch.position;
        obj.OnStart(touch);
    }
    public override void OnDrag(Touch touch)
    {
		_fCurOffsetTime = Time.time - _fStartTime;
		_pCurPoint = touch.position;
		
    }
    public override void OnEnd(Touch touch)
    {
		_fCurOffsetTime = Time.time - _fStartTime;
		_bTap = false;
        obj.OnEnd(touch);
    }
	public bool isLeft()
	{
		// _pCurPoint follows the drag, so sliding off the button releases it without lifting the
		// finger.
		return _bTap && _LeftButtonRect.Contains(_pCurPoint);
	}
	public bool isRight()
	{
		return _bTap && _RightButtonRect.Contains(_pCurPoint);
	}
	public float GetTimeOffset()
	{
		float offset = 0;
		if(_bTap)
			offset = Time.time-_fStartTime;
		else
			offset = _fCurOffsetTime;
		// Example: a 0.1 s hold gives 0.4, and any hold from 0.25 s on gives 1.
		offset *= 4;
		if(offset > 1)
			offset = 1;
			
		return offset;
	}
}
