/*
 * On Start, spawns one entry of _RandomObjList chosen with equal weights. The copy keeps the
 * template's name and the spawner's parent, and the spawner then destroys itself.
 */
using UnityEngine;

public class RandomFood : MonoBehaviour {

	
	public GameObject[] _RandomObjList;
	// Use this for initialization
	void Start () {
		Common.RandomByCount rc = new Common.RandomByCount();
		
		
		for(int i = 0;i < _RandomObjList.Length;i++)
		{
			rc.AddValue(i,1);
		}
		
		
		GameObject food;		
		int index = rc.DoRandom();
		// An index out of range spawns nothing, and the spawner is destroyed either way.
		if(index >=0 && index < _RandomObjList.Length)
		{
			food = _RandomObjList[index];
			GameObject go = (GameObject)GameObject.Instantiate(food,transform.position,transform.rotation);
			go.name = food.name;
			go.transform.parent = transform.parent;

		}

		Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
