using UnityEngine;

public class DeleteAllExample : MonoBehaviour
{
	// Start is called before the first frame update
	void Start()
	{

		// Logs the project data folder path.
		Debug.Log(Application.dataPath);
	}
}
