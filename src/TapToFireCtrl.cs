/*
 * Marks a tap on the right half of the screen by setting a flag, which SteerDirUI.IsTap reads and
 * clears.
 */
using UnityEngine;

public class TapToFireCtrl : TapCtrlBase
{

    public bool _bTap;
    public override bool IsHit(Vector3 pos)
    {
        if (pos.x > Screen.width / 2)
            return true;
        return false;
    }
    public override void OnTap(Touch touch)
    {
        _bTap = true;
    }
}
