/*
 * A MonoBehaviour with no members, so the frame loop finds nothing to call on it.
 */
using UnityEngine;

public class SetHighScore : MonoBehaviour {
}
