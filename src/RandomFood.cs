using UnityEngine;

/// <summary>
/// Spawn point that swaps itself for one equally weighted random prefab, keeping the prefab name so
/// Diamond name checks still match.
/// </summary>
public class RandomFood : MonoBehaviour {

	
	public GameObject[] _RandomObjList;
	// Use this for initialization
	void Start () {
		Common.RandomByCount rc = new Common.RandomByCount();
		
		
		for(int i = 0;i < _RandomObjList.Length;i++)
		{
			rc.AddValue(i,1);
		}
		
		
		GameObject tempFood;		
		int temp = rc.DoRandom();
		if(temp >=0 && temp < _RandomObjList.Length)
		{
			tempFood = _RandomObjList[temp];
			GameObject go = (GameObject)GameObject.Instantiate(tempFood,transform.position,transform.rotation);
			go.name = tempFood.name;
			go.transform.parent = transform.parent;

		}

		Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
