/*
 * Reads the device's system language once, when the component is set up. It maps that language to
 * a Languages value, stores it on the ArcherySoundData singleton and raises OnsystemLanguage. It
 * also waits for UserLogin's sign-in event and then loads the scene at build index 1.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadHomeScene : StructuredBehaviour
{
    public static event SystemLanguageDetect OnsystemLanguage;
    public delegate void SystemLanguageDetect(Languages language);
    protected override void InstanciateComponent()
    {
        base.InstanciateComponent();
        // Only French, Swedish and Chinese get their own values; every other system language falls
        // back to English.
        if (Application.systemLanguage == SystemLanguage.French)
        {
            DispatchOnsystemLanguage(Languages.French);
        }
        else if (Application.systemLanguage == SystemLanguage.Swedish)
        {
            DispatchOnsystemLanguage(Languages.Swedish);
        }
        else if (Application.systemLanguage == SystemLanguage.Chinese)
        {
            DispatchOnsystemLanguage(Languages.China);
        }
        else
        {
            DispatchOnsystemLanguage(Languages.English);
        }
    }
    public override void AddListners()
    {
        base.AddListners();

        UserLogin.OnUserSignedIn += HandleOnUserSignedIn;
    }
    public override void RemoveListners()
    {
        base.RemoveListners();
        UserLogin.OnUserSignedIn -= HandleOnUserSignedIn;
    }
    IEnumerator LoadScene()
    {
        // The three-second pause runs between sign-in and the scene change.
        yield return new WaitForSeconds(3f);
        SceneManager.LoadScene(1);
    }

    private void DispatchOnsystemLanguage(Languages language)
    {
        // The value is stored before the event fires, so listeners that read the singleton see the
        // new language.
        ArcheryAppData.ArcherySoundData.Instance.Language = language;
        OnsystemLanguage?.Invoke(language);
    }
    private void HandleOnUserSignedIn(string gameData, bool newUser)
    {
        try
        {
            StartCoroutine(LoadScene());
        }
        catch (Exception error)
        {
            Debug.Log(error);
        }
    }

}
