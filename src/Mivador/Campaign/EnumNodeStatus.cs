namespace Mivador.Campaign {
    /// <summary>
    /// Flags that can be combined, so a node can be, for example, both Visited and Selected.
    /// </summary>
    [System.Flags]
    public enum EnumNodeStatus {
        None = 0,
        Visited = 1, // Children nodes not available 
        Highlighted = 2, // Available nodes are highlighted(Has not visite yet)
        Selected = 4, // Current Selecting, adjacent visited nodes are selected
        Invalid = 8,
    }
}
