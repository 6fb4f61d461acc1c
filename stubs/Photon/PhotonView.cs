// Stand-in for Photon PUN's PhotonView: a network id and owner on a GameObject.
using System.Collections.Generic;
using UnityEngine;

public class PhotonView : MonoBehaviour
{
    public int viewID;
    /// <summary>The owning player's actor number; 0 for a scene object, owned by the room.</summary>
    public int ownerId;
    public ViewSynchronization synchronization;
    public List<Component> ObservedComponents;

    public void TransferOwnership(int newOwnerId)
    {
        ownerId = newOwnerId;
    }
}
