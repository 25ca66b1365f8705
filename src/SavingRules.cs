/// <summary>
/// Saves the player's progress: the local save file and the cloud record, through DataHandler.
/// </summary>
public class SavingRules : Singleton<SavingRules>
{
    public void SaveGameData()
    {
        DataHandler.Instance.UpdateGameData();
    }
}
