using UnityEngine;

/// <summary>
/// Attached to a crate info window; the window removes itself when its close button calls close().
/// </summary>
public class Closecrateinfo : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void close()
    {
        Destroy(gameObject);
    }
}
