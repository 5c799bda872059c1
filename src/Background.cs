/*
 * Keeps a row of background tiles ahead of the player. One tile is placed at the origin on start.
 * Each time CheckBackground gets a position past the newest tile's x, another tile is added 786
 * units further on. The oldest tile is destroyed once more than three exist. A static instance is
 * set in Awake so that other scripts can reach it.
 */
using UnityEngine;
using System.Collections.Generic;
// 背景管理器
// 滚动背景
public class Background : MonoBehaviour
{
    public GameObject _backgroundTemplete; //模板
    //背景块

    List<GameObject> _backgroundList = new List<GameObject>();
    static Vector3 _backgroundOrigin = new Vector3(0f, -74f, -62f);
    static float _backgroundOffset = 786f;
    float _CurbackPos;
    static Background _Instance = null;
    void Awake()
    {
        _Instance = this;
    }
    void Start()
    {
        // 创建地面上的第一个背景
        GameObject background = (GameObject)Object.Instantiate(_backgroundTemplete,
                                                            _backgroundOrigin,
                                                            Quaternion.Euler(0f, 180f, 0f));
        _backgroundList.Add(background);
        background.transform.parent = transform;
    }
    public static Background GetInstance()
    {
        return _Instance;
    }
    /// <summary>
    /// Example: with tiles at x 0, 786 and 1572, the next call places one at 2358; the count then
    /// reaches four and the tile at 0 is destroyed.
    /// </summary>
    private void AddBackground()
    {
        // 创建后续的背景
        _CurbackPos += _backgroundOffset;
        Vector3 backgroundPosition = new Vector3(_CurbackPos, _backgroundOrigin.y, _backgroundOrigin.z);
        GameObject background = (GameObject)Object.Instantiate(_backgroundTemplete,
                                                                backgroundPosition,
                                                                Quaternion.Euler(0f, 180f, 0f));
        _backgroundList.Add(background);
        background.transform.parent = transform;
        // 删除后面背景地面
        if (_backgroundList.Count > 3)
        {
            GameObject obj = _backgroundList[0];
            _backgroundList.RemoveAt(0);
            Destroy(obj);
        }
    }

    /// <summary>
    /// Needs Start to have run first, since it reads the last list entry.
    /// </summary>
    public void CheckBackground(Vector3 pos)
    {
        // 确保player在跑一个新背景
        if (pos.x > _backgroundList[_backgroundList.Count - 1].transform.position.x)
            AddBackground();
    }
    void FixedUpdate()
    {
    }
}
