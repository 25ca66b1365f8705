using UnityEngine;
using UnityEngine.UI;

public class Login : StructuredBehaviour
{
    [SerializeField]
    private InputField archerName;
    public void AnonymousLogin()
    {
        // An empty name only logs a message; no sign-in happens here.
        if (string.IsNullOrEmpty(archerName.text))
        {
            Debug.Log("ArcherNameRqquired");

        }
    }
}
