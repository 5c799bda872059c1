/*
 * Keeps a sliding row of live road segments. Start hides every child Segment, numbers all but the
 * first from 1 into a weighted pool of ids, shows the first, and appends one random copy. The
 * player calls CheckRoad each frame. When the player enters a different segment and is also inside
 * the farthest one, a new random copy is placed right after the farthest. Once there are more than
 * three, the oldest is hidden, its id goes back into the pool, and the object is destroyed unless
 * it is named "Segment0".
 */
using UnityEngine;
using System.Collections.Generic;

public class SegmentMgr : MonoBehaviour {
	
	 /// <summary>
	 /// Weighted picker over string keys holding integer weights; DoRandom and FindObj walk the
	 /// same dictionary order, so a position found by one maps to the same key in the other.
	 /// </summary>
	 public class RandomStringByWeight
    {
        float _TotalWeight;
        Dictionary<string, int> _WeightList = new Dictionary<string, int>();
		
		string _LastObj;
        public void AddValue(string obj, int f)
        {
            _WeightList[obj] = f;
        }
		public void DelValue(string obj)
		{
			_WeightList.Remove(obj);
		}
        /// <summary>
        /// Adds one to a key's weight, starting at 1; the key "0" is ignored, so a segment whose id
        /// is 0 never enters the pool.
        /// </summary>
        public void AddValue(string obj)
        {
            if (obj.Equals("0"))
                return;
            if (_WeightList.ContainsKey(obj))
                _WeightList[obj]++;
            else
                _WeightList[obj] = 1;
        }
        /// <summary>
        /// Returns the key at the given enumeration position and lowers its weight by one; a
        /// position past the end returns an empty string and changes nothing.
        /// </summary>
        string FindObj(int iIndex)
        {
            int i = 0;
            string objret = string.Empty;
			int iWeight = 0;
            foreach (KeyValuePair<string, int> p in _WeightList)
            {
                if (i == iIndex)
                {
                    objret = p.Key;
                    iWeight = p.Value;
                }
                i++;
            }
			if(objret != string.Empty)
            	_WeightList[objret] = iWeight - 1;
            return objret;

        }
        /// <summary>
        /// An empty pool gives an empty fList, so the loop finds nothing and an empty string is
        /// returned.
        /// </summary>
        public string DoRandom()
        {

            float[] fList = new float[_WeightList.Count];
            _TotalWeight = 0;
            foreach (KeyValuePair<string, int> p in _WeightList)
            {
                _TotalWeight += p.Value;
            }
            float fIndex = 0;
            int iIndex = 0;
            foreach (KeyValuePair<string, int> p in _WeightList)
            {
                // Cumulative fractions; weights 1,1,2 give 0.25, 0.5, 1.0, and the first bound
                // above the roll wins, or the last one for a roll at or past it.
                fList[iIndex] = p.Value / _TotalWeight + fIndex;
                fIndex = fList[iIndex];
                iIndex++;
            }
            float fDoRandom = Random.Range(0f, 1f);
            int iToFind = -1;
            for (int i = 0; i < fList.Length; i++)
            {
                // Random.Range over floats can return 1, which no bound exceeds, so the last entry
                // also takes the roll.
                if (fList[i] > fDoRandom || i == fList.Length - 1)
                {
                  iToFind = i;
                    break;
                }
            }
           if(iToFind == -1)
           {
				return string.Empty;
           }
            return FindObj(iToFind);
        }

    }
	/// <summary>
	/// Set in Awake, so other scripts can reach it from their Start or Update.
	/// </summary>
	static SegmentMgr _Instance;
	Segment[] _Segs;
	Segment _CurActiveSeg;
		RandomStringByWeight _RandomNum = new RandomStringByWeight();
	List<Segment> _CurSegList = new List<Segment>();
	void Awake()
	{
		_Instance = this;
	}
	// Use this for initialization
	void Start () {
		_Segs = GetComponentsInChildren<Segment>();
			
		int id = 1;
		// The first child is the start piece: it gets no id and is not pooled, and the fallback
		// range below starts at 1, so it is never picked again.
		_CurActiveSeg = _Segs[0];
		foreach(Segment t in _Segs)
		{
			// Templates stay hidden; copies made from them start inactive and SwitchSegment
			// activates them.
			t.gameObject.SetActive(false);
			if(t == _CurActiveSeg)
				continue;
			t._ID = id;
			_RandomNum.AddValue(id.ToString());
			id++;
		}
		
		
				
		_Segs[0].gameObject.SetActive(true);
		_CurSegList.Add(_Segs[0]);
		SwitchSegment();
		

	}
	
	public static SegmentMgr GetInstance()
	{
		return _Instance;
	}

	Segment GetFarrest()
	{
		
		return _CurSegList[_CurSegList.Count - 1];
	}
	
	/// <summary>
	/// Only the first live segment containing pos counts; a segment that is inactive or not in the
	/// list is never matched.
	/// </summary>
	public void CheckRoad(Vector3 pos)
	{
		
		Segment ToActive = null;
		foreach(Segment t in _CurSegList)
		{		
			if(t.isInScene(pos))
			{
				ToActive = t;
				break;
			}
		}
		
		if(ToActive != null && ToActive != _CurActiveSeg)
		{
			Debug.Log("move to the new earth" + ToActive._ID.ToString());
			// A new segment is spawned only when the player stands in the farthest one, so there
			// is always a piece ahead.
			Segment t = GetFarrest();
			if(t.isInScene(pos))
			{
				_CurActiveSeg = ToActive;
				SwitchSegment();				
			}
			_CurActiveSeg = ToActive;
		}
		
		Background.GetInstance().CheckBackground(pos);
	}

	Segment GetNextRandomSeg()
	{
		
		
		
		// The picked id is removed from the pool so the same template is not used twice at once,
		// and is added back when its copy is dropped; with every template in use, any but the
		// first is taken.
		string pick = _RandomNum.DoRandom();
		int id = pick == string.Empty ? Random.Range(1, _Segs.Length) : int.Parse(pick);
		
		_RandomNum.DelValue(id.ToString());
		
		// The copy keeps the template's _ID, which SwitchSegment later returns to the pool.
		GameObject go =  (GameObject)Instantiate(_Segs[id].gameObject,_Segs[id].transform.position,_Segs[id].transform.rotation);
		return go.GetComponent<Segment>();
	}
	
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void FixedUpdate () {
		
	}
	
	public void SwitchSegment()
	{
		Segment t = GetNextRandomSeg();
		
		t.gameObject.SetActive(true);
		Segment f = GetFarrest();
		
		Bounds b = f.GetBounds();
		
		// With the farthest centred at x 50 with extent 10 and the new one with extent 15, the new
		// centre is 75, so its left edge meets the old right edge at 60.
		t.MoveTo(b.center.x + b.extents.x + t.GetBounds().extents.x);
			
		_CurSegList.Add(t);
		
		if(_CurSegList.Count > 3)
		{
			_RandomNum.AddValue(_CurSegList[0]._ID.ToString());
			_CurSegList[0].gameObject.SetActive(false);
			
			GameObject o = _CurSegList[0].gameObject;
			_CurSegList.RemoveAt(0);
			if(o.name != "Segment0")
			
			Destroy(o);
			
		}
	}
}
