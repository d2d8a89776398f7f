/*
 * An empty behaviour; the host's Game scene puts it on one object.
 */
using UnityEngine;

public class DemoFppGameCS : MonoBehaviour
{
}
