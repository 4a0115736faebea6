using UnityEngine;

/// <summary>
/// It does nothing, and Unity still calls Update on it.
/// </summary>
public class LightsOn : MonoBehaviour {

    void Start()
    {
    }

	// Update is called once per frame
	void Update () {
	
	}

    
}
