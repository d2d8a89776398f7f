using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The player's cameras, one active at a time; m_popupshow is set while a panel covers the view.
/// </summary>
public class ObsCamera : MonoBehaviour
{
    public bool m_popupshow;
    public List<GameObject> m_cameras;
    private int m_idcamera;

    public void ChangeCameraMode()
    {
        m_idcamera = (m_idcamera + 1) % m_cameras.Count;
        for (int i = 0; i < m_cameras.Count; i++)
        {
            m_cameras[i].SetActive(i == m_idcamera);
        }
    }
}
