/*
 * Declares no members; it is an empty component.
 */
using UnityEngine;

public class PlayerTextureHandler : MonoBehaviour
{
}
