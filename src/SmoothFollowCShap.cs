/*
 * Camera follow for a target. Each LateUpdate eases the camera's yaw and height toward the
 * target's and sets the camera distance behind the target along that yaw. It then aims a little
 * above the target and pulls the camera in front of any Wall-layer collider on the way back. A
 * delayed coroutine, started every frame, records the camera-to-target distance, which GetDistance
 * turns into the x-range visible on screen.
 */
using UnityEngine;
using System.Collections;
//照相机跟随者
public class SmoothFollowCShap : MonoBehaviour
{
    public Transform target;
    public float distance = 5.0f;
    public float height = 2.5f;
    public float heightY = 2f;
    public float heightDamping = .5f;
    public float rotationDamping = .3f;
    public bool bEnable = true;
    /// <summary>
    /// Velocity state for the SmoothDamp calls; it must persist between frames.
    /// </summary>
    float _RefRotation;
    float _RefHigh;
    float _fCurEyeDistance = 0f;
    void LateUpdate()
    {
        if (!target || !bEnable)
            return;

        float wantedRotationAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;
        //防止角度强制反转
        currentRotationAngle = Mathf.SmoothDampAngle(currentRotationAngle, wantedRotationAngle, ref _RefRotation, rotationDamping);

        currentHeight = Mathf.SmoothDamp(currentHeight, wantedHeight, ref _RefHigh, heightDamping);

        // Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        // Set the position of the camera on the x-z plane to:		
        transform.position = target.position;
        transform.position -= currentRotation * Vector3.forward * distance;

        // Set the height of the camera
        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
        
        //获取碰撞
        Vector3 targetPos = new Vector3(target.position.x, target.position.y + heightY, target.position.z);
        transform.LookAt(targetPos);
        Ray ray = new Ray(targetPos, currentRotation * -Vector3.forward);

        RaycastHit hitInfo = new RaycastHit();
        // The ray runs from the aim point back toward the camera, so a hit means a wall blocks the
        // view; the camera moves to the hit point and 0.05 forward, in front of the wall.
        if (Physics.Raycast(ray, out hitInfo, distance, 1 << LayerMask.NameToLayer("Wall")))
        {
            transform.position = new Vector3(hitInfo.point.x, currentHeight, hitInfo.point.z);
            transform.position += transform.forward * 0.05f;

        }
        StartCoroutine("UpdateDistance");
    }
    IEnumerator UpdateDistance()
    {
        yield return new WaitForSeconds(0.5f);
        if (target)
            _fCurEyeDistance = Vector3.Distance(transform.position, target.position);
    }
    public Vector2 GetDistance()
    {
        float right, left;
        // Assumes a 60 degree vertical field of view: half width is tan 30° times the distance
        // times the aspect, so 10 units on a 16:9 screen gives about 10.3. The distance stays 0
        // until the first UpdateDistance completes.
        float halfWidth = Mathf.Tan(0.5f * Mathf.Deg2Rad * 60.0f) * _fCurEyeDistance * Screen.width / Screen.height;
        right = Camera.main.transform.position.x + halfWidth;
        left = Camera.main.transform.position.x - halfWidth;

        return new Vector2(left, right);
    }
    
    public bool isInScreenScape(Vector3 pos)
    {
        Vector2 range = GetDistance();
        return pos.x < range.y && pos.x > range.x;
    }
}
