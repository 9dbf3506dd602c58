//武器初始化
using UnityEngine;

public class InitWeapons : MonoBehaviour {
	//枪的数字
	private int gunType;
	public GameObject[] allWeapons;

	void Awake(){
		// Stored bit flags, 0 when the key is absent; only the lowest bit is tested.
		gunType = PlayerPrefs.GetInt ("gunType",0);
			//第0位
			if((gunType & 1) == 1){
				
		}
	}

	void Start () {
	
	}
	
	void Update () {
	
	}
}
