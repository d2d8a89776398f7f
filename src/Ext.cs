/*
 * Lets a component be switched on or off through its whole game object.
 */
using UnityEngine;

public static class Ext
{
    public static void SetActive(this Component m_component, bool m_active)
    {
        m_component.gameObject.SetActive(m_active);
    }
}
