/// <summary>
/// The type of EnemyMovement's direction field, set in the Inspector; nothing reads it.
/// </summary>
public enum Direction
{
    Up,
    Down,
    Left,
    Right
}
