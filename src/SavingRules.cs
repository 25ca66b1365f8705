using UnityEngine;

/// <summary>
/// Saves the player's progress: the local save file and the cloud record, through DataHandler.
/// </summary>
public class SavingRules : Singleton<SavingRules>
{
    public void SaveGameData()
    {
        // DataHandler lives in the loading scene and is kept across scenes; a scene started on its
        // own has none, and then there is nothing to save into.
        if (DataHandler.Instance == null)
        {
            Debug.Log("SavingRules: no DataHandler, progress not saved");
            return;
        }
        DataHandler.Instance.UpdateGameData();
    }
}
