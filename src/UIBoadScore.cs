/*
 * An empty behaviour: it declares no fields and no methods.
 */
using UnityEngine;

public class UIBoadScore : MonoBehaviour
{
}
