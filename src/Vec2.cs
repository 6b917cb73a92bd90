/// <summary>
/// Holds a row R and a column C, both set by the constructor.
/// </summary>
public class Vec2 {

	public int R;
	public int C;

	public Vec2 (int r, int c) {
		R = r;
		C = c;
	}
}
