/// <summary>
/// How RCSend wraps each frame: None sends it bare, Link puts the 56-byte link header ahead of it,
/// Slip sends it SLIP-framed.
/// </summary>
public enum HeaderType
{
    None,
    Link,
    Slip
}
