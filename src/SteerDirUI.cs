/*
 * Draws the joystick started by SteerDirCtrl and keeps its latest SteerData for polling. The base
 * image sits where the finger landed, and the knob follows the drag, clamped to the base's radius.
 * It also registers a TapToFireCtrl, whose tap flag IsTap hands out once.
 */
using UnityEngine;
/// <summary>
/// 方向控制显示
/// </summary>
public class SteerDirUI : MonoBehaviour
{
    bool _bShowSteer = false;
    SteerDirCtrl.SteerData _SteerData;
    int UISIZE = 30;
    TapToFireCtrl _FireCtrl = new TapToFireCtrl();
	public Texture SteerImage;
	public Texture PoleImage;
	public AudioClip _RunningSound;

    Rect SteerRect = new Rect();
    Rect PoleRect = new Rect();
    void Start()
    {
        SteerDirCtrl ctrl = new SteerDirCtrl();
        ctrl.Init(gameObject);

        Camera.main.GetComponent<TouchInputMgr>().RegisterDrag(ctrl);
        Camera.main.GetComponent<TouchInputMgr>().RegisterTap(_FireCtrl);

        // Sizes scale with the screen: on an 800 pixel tall screen UISIZE is 100, the base is 200
        // pixels wide and the knob about 133.
        UISIZE = Screen.height / 8;
    }
    void Update()
    {
    }
    public bool IsTap()
    {
        // Reading clears the flag, so each tap is reported once.
        bool suc = _FireCtrl._bTap;
        _FireCtrl._bTap = false;
        return suc;
    }

    public bool IsSteer()
    {
        return _bShowSteer;
    }

    void OnGUI()
    {
        if (_bShowSteer)
        {
			GUI.DrawTexture(SteerRect,SteerImage);
			GUI.DrawTexture(PoleRect,PoleImage);
        }
    }
    public SteerDirCtrl.SteerDirection GetDirectionStatus()
    {
        if (_SteerData != null)
            return _SteerData.dir;

        return SteerDirCtrl.SteerDirection.CENTER;
    }
    public Vector2 GetSteerDir()
    {
        if (_SteerData != null)
        {
            if (_SteerData.dir == SteerDirCtrl.SteerDirection.CENTER)
                return Vector2.zero;

            return _SteerData.offsetDetail.normalized;
        }
        return Vector2.zero;
    }
    public static SteerDirUI GetSteer()
    {
		
        return Camera.main.GetComponentInChildren<SteerDirUI>();
    }
    void OnSteerStart(Vector2 pos)
    {
        _bShowSteer = true;
        // Touch y counts from the bottom and GUI y from the top, so y is flipped.
        Vector2 top = new Vector2(pos.x, Screen.height - pos.y);

        SteerRect.x = top.x - UISIZE;
        SteerRect.y = top.y - UISIZE;
        SteerRect.width = UISIZE * 2;
        SteerRect.height = UISIZE * 2;
		
        float halfsize = UISIZE / 1.5f;
        PoleRect.x = top.x - halfsize;
        PoleRect.y = top.y - halfsize;
        PoleRect.width = halfsize * 2;
        PoleRect.height = halfsize * 2;
		// Needs an AudioSource on this object.
		GetComponent<AudioSource>().PlayOneShot(_RunningSound);
    }
    void OnSteer(SteerDirCtrl.SteerData data)
    {
        _SteerData = data;
        // y is negated for the same GUI flip, and a displacement longer than UISIZE is cut to that
        // length so the knob stays on the base.
        Vector2 offset = new Vector2(data.offsetDetail.x, -data.offsetDetail.y);
        if (offset.magnitude > UISIZE)
        {
            offset = offset.normalized * UISIZE;
        }
        offset += SteerRect.center;
        float halfsize = UISIZE / 1.5f;
        PoleRect.x = offset.x - halfsize;
        PoleRect.y = offset.y - halfsize;
        PoleRect.width = halfsize * 2;
        PoleRect.height = halfsize * 2;
    }
    void OnSteerEnd(Vector2 pos)
    {
        // Clearing the data makes direction queries return CENTER and zero until the next OnSteer.
        _SteerData = null;
        _bShowSteer = false;
		GetComponent<AudioSource>().Stop();
    }
}
