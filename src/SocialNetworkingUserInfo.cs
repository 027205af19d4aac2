/*
 * Holds a social contact's ID, name and presence state, which starts as Offline.
 */
using UnityEngine;

public class SocialNetworkingUserInfo
{
    public object UserID;
    public string UserName;   
    public enum StateEnum
    {
        Online,
        Busying,
        Offline
    }
    public StateEnum State = StateEnum.Offline; 

}
