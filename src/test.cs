using UnityEngine;

/// <summary>
/// Empty component; both Start and Update do nothing.
/// </summary>
public class Test : MonoBehaviour
{ 
	
	// Use this for initialization
	void Start ()
	{

  }
	
	// Update is called once per frame
	void Update () {
	
	}
}
