/// <summary>
/// Side a dialog faces, Left or Right; Left is the zero default.
/// </summary>
public enum DialogOrientation {
    Left,
    Right
}
