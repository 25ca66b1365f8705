using UnityEngine;

public class Freez : MonoBehaviour
{
	// Start is called before the first frame update
	void Start()
	{

	}
	private void OnCollisionEnter(Collision collision)
	{
		// Freezes rotation only on hitting an object named exactly "Cube (1)".
		if (collision.gameObject.name == "Cube (1)")
		{
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
		}
	}


}
