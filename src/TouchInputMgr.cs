/*
 * Routes each frame's touches to registered controls of three kinds. Each touch goes first to
 * button taps, then to plain taps, and reaches drag controls only if neither claimed it. A control
 * follows one finger at a time through _FingerID and _bActive, which are set when its IsHit
 * accepts a Began touch and cleared on release or hand-off. A plain tap that moves more than 10
 * pixels is dropped, and its touch is handed to the drag controls as if it had just begun.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Button-style control: OnStart on a press inside IsHit, and OnTap on release of the same finger.
/// </summary>
public class TapCtrl
{
    public int _FingerID;
    public bool _bActive;
    public virtual bool IsHit(Vector2 pos) { return true; }
	public virtual void OnTap(Touch touch){}
	public virtual void OnStart(Touch touch){}
}
/// <summary>
/// Control that follows one finger through OnStart, OnDrag and OnEnd.
/// </summary>
public class DragCtrl
{
    public int _FingerID;
    public bool _bActive;
    public virtual bool IsHit(Vector2 pos) { return true; }
    public virtual void OnStart(Touch touch) { }
    public virtual void OnDrag(Touch touch) { }
    public virtual void OnEnd(Touch touch) { }
}
/// <summary>
/// Tap that is cancelled by movement; IsHit takes a Vector3, into which touch positions convert
/// with z 0.
/// </summary>
public class TapCtrlBase
{
    public int _FingerID;
    public bool _bActive;
    public Vector3 _TapPos;
    public virtual bool IsHit(Vector3 pos) { return true; }
    public virtual void OnTap(Touch touch)
    {
        Debug.LogError("OnTap " + touch.fingerId + "  " + touch.position);
    }
}
//触摸管理器
public class TouchInputMgr : MonoBehaviour
{
    List<DragCtrl> _DragList = new List<DragCtrl>();
    List<TapCtrl> _TapList = new List<TapCtrl>();
    List<TapCtrlBase> _TapCtrlList = new List<TapCtrlBase>();
    void Start()
    {
    }
    void Update()
    {
        if (Input.touchCount > 0)
        {

            foreach (Touch touch in Input.touches)
            {
                // A button that claims a Began touch stops it here; its release is not claimed and
                // also reaches the other lists.
                if (CheckTapButton(touch))
                    continue;
                if (CheckTap(touch))
                    continue;
                CheckDrag(touch);
            }
        }
    }
    /// <summary>
    /// Starts drags for a touch first taken by a tap. The same touch then goes on to CheckDrag in
    /// this frame, so the new drag gets OnDrag right after OnStart.
    /// </summary>
    void CheckDragBegin(Touch touch)
    {
        foreach (DragCtrl ctrl in _DragList)
        {
            if (ctrl._bActive)
                continue;
            if (ctrl.IsHit(touch.position))
            {
                ctrl._FingerID = touch.fingerId;
                ctrl._bActive = true;
                ctrl.OnStart(touch);
            }
        }
    }
    void CheckDrag(Touch touch)
    {
        if (_DragList.Count <= 0)
            return;

        // Stationary touches fall through every case and change nothing.
        switch (touch.phase)
        {
            case TouchPhase.Began:
                // Every idle control whose IsHit accepts the touch takes it, so one finger can
                // drive several controls, while a control already following a finger ignores new
                // ones.
                foreach (DragCtrl ctrl in _DragList)
                {
                    if (ctrl._bActive)
                        continue;
                    if (ctrl.IsHit(touch.position))
                    {
                        ctrl._FingerID = touch.fingerId;
                        ctrl._bActive = true;
                        ctrl.OnStart(touch);
                    }
                }
                break;
            case TouchPhase.Moved:
                foreach (DragCtrl ctrl in _DragList)
                {
                    if (ctrl._bActive && ctrl._FingerID == touch.fingerId)
                    {
                        ctrl.OnDrag(touch);
                    }
                }
                break;
            // A Canceled touch ends the control as Ended does.
            case TouchPhase.Ended:
            case TouchPhase.Canceled:
                foreach (DragCtrl ctrl in _DragList)
                {
                    if (ctrl._bActive && ctrl._FingerID == touch.fingerId)
                    {
                        ctrl._bActive = false;
                        ctrl.OnEnd(touch);
                    }
                }
                break;
        }
    }
    bool CheckTapButton(Touch touch)
    {
        if (_TapList.Count <= 0)
            return false;

        bool suc = false;
        switch (touch.phase)
        {
            // Unlike plain taps, buttons are not released by movement.
            case TouchPhase.Began:
                foreach (TapCtrl ctrl in _TapList)
                {
                    if (ctrl._bActive)
                        continue;
                    if (ctrl.IsHit(touch.position))
                    {
                        ctrl._FingerID = touch.fingerId;
                        ctrl._bActive = true;
                        suc = true;
                        ctrl.OnStart(touch);
                    }
                }
                break;
            // OnTap fires on release even if the finger slid off the button; a Canceled touch
            // only releases it.
            case TouchPhase.Ended:
            case TouchPhase.Canceled:
                foreach (TapCtrl ctrl in _TapList)
                {
                    if (ctrl._bActive && ctrl._FingerID == touch.fingerId)
                    {
                        ctrl._bActive = false;
                        if (touch.phase == TouchPhase.Ended)
                            ctrl.OnTap(touch);
                    }
                }
                break;
        }
        return suc;
    }
    bool CheckTap(Touch touch)
    {
        bool suc = false;
        if (_TapCtrlList.Count <= 0)
            return false;

        switch (touch.phase)
        {
            case TouchPhase.Began:
                foreach (TapCtrlBase ctrl in _TapCtrlList)
                {
                    if (ctrl._bActive)
                        continue;
                    if (ctrl.IsHit(touch.position))
                    {
                        ctrl._FingerID = touch.fingerId;
                        // The start point is kept for the movement test.
                        ctrl._TapPos = touch.position;
                        ctrl._bActive = true;
                        suc = true;
                    }
                }
                break;
            case TouchPhase.Moved:
                foreach (TapCtrlBase ctrl in _TapCtrlList)
                {
                    if (ctrl._bActive && ctrl._FingerID == touch.fingerId)
                    {
                        // Distance from where the tap began; past 10 pixels the touch counts as a
                        // drag, and since this case returns false, CheckDrag also sees this move.
                        float dist = Vector3.Distance(ctrl._TapPos, touch.position);
                        if (dist > 10)
                        {
                            ctrl._bActive = false;
                            CheckDragBegin(touch);
                        }
                    }
                }
                break;
            case TouchPhase.Ended:
            case TouchPhase.Canceled:
                foreach (TapCtrlBase ctrl in _TapCtrlList)
                {
                    if (ctrl._bActive && ctrl._FingerID == touch.fingerId)
                    {
                        ctrl._bActive = false;
                        // Reports true on its finger's release, so that release does not reach
                        // the drag controls; a Canceled touch calls no OnTap.
                        if (touch.phase == TouchPhase.Ended)
                            ctrl.OnTap(touch);
                        suc = true;
                    }
                }
                break;
        }
        return suc;
    }
    /// <summary>
    /// Controls are served in registration order.
    /// </summary>
    public void RegisterDrag(DragCtrl ctrl)
    {
        _DragList.Add(ctrl);
    }
    public void UnRegisterDrag(DragCtrl ctrl)
    {
        _DragList.Remove(ctrl);
    }
    public void RegisterTapBtn(TapCtrl ctrl)
    {
        _TapList.Add(ctrl);
    }
    public void UnRegisterTapBtn(TapCtrl ctrl)
    {
        _TapList.Remove(ctrl);
    }
    public void RegisterTap(TapCtrlBase ctrl)
    {
        _TapCtrlList.Add(ctrl);
    }
    public void UnRegisterTap(TapCtrlBase ctrl)
    {
        _TapCtrlList.Remove(ctrl);
    }
    /// <summary>
    /// Flips y from touch coordinates, counted from the bottom, to GUI coordinates, counted from
    /// the top.
    /// </summary>
    public static Vector2 TouchPosToScreenPoint(Vector2 pos)
    {
        return new Vector2(pos.x, Screen.height - pos.y);
    }

}
