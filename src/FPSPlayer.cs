/*
 * Empty component that the tests attach to objects entering the crush zone.
 */
using UnityEngine;

public class FPSPlayer : MonoBehaviour {
}
