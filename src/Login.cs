using UnityEngine;
using UnityEngine.UI;

public class Login : StructuredBehaviour
{
    [SerializeField]
    private InputField archerName;
    public void AnonymousLogin()
    {
        // An empty name only logs a message; a name signs in with it (LoginCheck beside this).
        if (string.IsNullOrEmpty(archerName.text))
        {
            Debug.Log("ArcherNameRqquired");

        }
        else
        {
            GetComponent<LoginCheck>().SignInAnonymousUser(archerName.text);
        }
    }
}
