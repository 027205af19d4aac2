using UnityEngine;

/// <summary>
/// Something in flight that may hit a unit: where it is and where it is heading.
/// </summary>
public interface IRaySource
{
    Vector3 Position { get; }

    Vector3 Direction { get; }
}
