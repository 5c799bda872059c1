/*
 * Virtual joystick for touches starting on the left half of the screen. The offset from the start
 * point is sorted into a direction and sent with SendMessage to the object passed to Init, between
 * OnSteerStart and OnSteerEnd.
 */
using UnityEngine;
//方向控制器
public class SteerDirCtrl : DragCtrl
{
    public enum SteerDirection
    {
        CENTER,
        UP,
        DOWN,
        LEFT,
        RIGHT,
    }
    public class SteerData
    {
        public float angle;
        public Vector2 offset;
        public Vector2 offsetDetail;
        public SteerDirection dir;
    }
    GameObject _SteerObj;
    public float _fMinSteerRadios = 5f;
    public float _fMaxSteerRadios = 20f;
    float _fSqrMinSteerRadios;
    float _fSqrMaxSteerRadios;

    Vector2 _StartPos;
    /// <summary>
    /// Must be called before the control is used; it fixes the squared radii that the squared
    /// offsets are compared against.
    /// </summary>
    public void Init(GameObject obj)
    {
        _SteerObj = obj;
        _fSqrMinSteerRadios = _fMinSteerRadios * _fMinSteerRadios;
        _fSqrMaxSteerRadios = _fMaxSteerRadios * _fMaxSteerRadios;

    }
    public override bool IsHit(Vector2 pos)
    {
        if (pos.x < Screen.width / 2)
            return true;
        return false;
    }
    public override void OnStart(Touch touch)
    {
        _StartPos = touch.position;
        _SteerObj.SendMessage("OnSteerStart", _StartPos, SendMessageOptions.DontRequireReceiver);
    }
    public override void OnDrag(Touch touch)
    {
        CheckSteerPos(touch);
    }
    void CheckSteerPos(Touch touch)
    {
        Vector2 offset = touch.position - _StartPos;
        float sqre = offset.sqrMagnitude;

        // Clearing _bActive makes TouchInputMgr stop routing this finger here, so its later moves
        // and release are not forwarded.
        if (sqre > _fSqrMaxSteerRadios)
        {
            // to big ,just ignore it
            _bActive = false;
            return;
        }

        SteerData data = new SteerData();

        // Vector2.Angle is unsigned, so angles below the x axis are mirrored to give 0 to 360
        // counterclockwise: a straight-down drag gives 90, then 270, which is DOWN.
        float angle = Vector2.Angle(offset, Vector2.right);
        if (offset.y < 0)
        {
            angle = 360 - angle;
        }

        data.angle = angle;
        data.offset = touch.position;
        data.offsetDetail = touch.position - _StartPos;
        // Within 5 units of the start is CENTER; otherwise 90 degree sectors around right, up,
        // left and down apply, and exactly 45 matches no branch and keeps the default CENTER.
        if (sqre < _fSqrMinSteerRadios)
        {
            data.dir = SteerDirection.CENTER;
        }
        else if (angle > 315 || angle < 45)
        {
            data.dir = SteerDirection.RIGHT;
        }
        else if (angle > 225)
        {
            data.dir = SteerDirection.DOWN;
        }
        else if (angle > 135)
        {
            data.dir = SteerDirection.LEFT;
        }
        else if (angle > 45)
        {
            data.dir = SteerDirection.UP;
        }
        _SteerObj.SendMessage("OnSteer", data, SendMessageOptions.DontRequireReceiver);
    }
    public override void OnEnd(Touch touch)
    {
        _SteerObj.SendMessage("OnSteerEnd", touch.position, SendMessageOptions.DontRequireReceiver);
    }
}
