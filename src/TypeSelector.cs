/*
 * An empty component with no fields and no methods of its own.
 */
using UnityEngine;

public class TypeSelector : MonoBehaviour {
}
