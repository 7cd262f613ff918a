/// <summary>
/// Lists the two screen orientations, portrait and landscape.
/// </summary>
public enum UniWebViewOrientation {
    Portrait,
    LandScape
}

public enum UniWebViewTransitionEdge {
    None = 0,
    Top = 1,
    Left = 2,
    Bottom = 3,
    Right = 4
}
