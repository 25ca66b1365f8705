/*
 * Player profile updates; UpdateUserNickName stores the given name in
 * ArcheryData.Instance.ArcherName.
 */
using ArcheryAppData;
using UnityEngine;

public class UpdateUser : StructuredBehaviour
{
    public void UpdateUserNickName(string archerName)
    {
        ArcheryData.Instance.ArcherName = archerName;
    }

    public void UpdateUserEmail()
    {

    }

    public void UpdateUserPhoone()
    {

    }

    public void UpdateUserName()
    {

    }
}
