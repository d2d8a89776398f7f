/*
 * An empty behaviour; adding it to an object changes nothing.
 */
using UnityEngine;

public class UIShowTextKill : MonoBehaviour
{
}
