// Stand-in for Photon PUN's PhotonView: a network id on a GameObject.
using System.Collections.Generic;
using UnityEngine;

public class PhotonView : MonoBehaviour
{
    public int viewID;
    public ViewSynchronization synchronization;
    public List<Component> ObservedComponents;

    /// <summary>The owner isn't kept: nothing here reads it.</summary>
    public void TransferOwnership(int newOwnerId)
    {
    }
}
