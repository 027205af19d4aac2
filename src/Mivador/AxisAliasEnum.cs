namespace Mivador {
    /// <summary>
    /// Names the three map axes by their extent. The order follows X, Y, Z, so a value converts to
    /// the matching AxisEnum member by its number.
    /// </summary>
    public enum AxisAliasEnum : ushort {
        Length, // X,
        Height, // Y
        Width, // Z,
    }
}
