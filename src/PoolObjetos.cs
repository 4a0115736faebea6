/*
 * Creates iCantidad copies of goObjeto in Awake at (0, PlayArea.Top) and keeps them in the static
 * goTabla. Start then makes each copy active.
 */
using UnityEngine;

public class PoolObjetos : MonoBehaviour {
	
	
	public int iCantidad;
	public GameObject goObjeto;
	
	public static GameObject[] goTabla;
	
	
	void Awake(){
		
		goTabla = new GameObject[iCantidad];
		
		for (int i = 0; i < goTabla.Length; i++) {
			goTabla[i] = Instantiate(goObjeto, new Vector3(0, PlayArea.Top), Quaternion.identity);
		}
	
	}
	
	// Use this for initialization
	void Start () {
	
		for (int i = 0; i < goTabla.Length; i++)
		{
			goTabla[i].SetActive(true);
		}
	
	}
}
