/*
 * Marker PropertyAttribute with no members; it only tags serialized fields.
 */
using UnityEngine;

public class SpritePreviewAttribute : PropertyAttribute
{
}
