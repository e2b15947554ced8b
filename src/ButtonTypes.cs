/// <summary>
/// Button kinds stored as ints: 0 undefined, 1 previous, 2 next.
/// </summary>
public enum ButtonTypes : int
{
	NotDefined = 0,
	Previous = 1,
	Next = 2
}
