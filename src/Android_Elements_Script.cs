using UnityEngine;

public class Android_Elements_Script : MonoBehaviour 
{
	public GameObject goChartboost, goAdmob, goInmersive;
	
	void Awake ()
	{
		// Solo en Android
		#if UNITY_ANDROID						//Solo para dispositivos Android
			Instantiate (goChartboost, Vector3.zero, Quaternion.identity);		
			Instantiate (goAdmob, Vector3.zero, Quaternion.identity);
			Instantiate (goInmersive, Vector3.zero, Quaternion.identity);	// Ocultar barra navegación android 4.4 o superior
		#endif
	}
		
	void Start ()
	{
		Destroy (this.gameObject);
	}

}
