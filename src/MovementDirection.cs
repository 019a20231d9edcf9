/// <summary>
/// Directions a moving object can take; the level's platform uses Right.
/// </summary>
public enum MovementDirection
{
    Left,
    Right,
    Up,
    Down
}
