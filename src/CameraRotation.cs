/// <summary>
/// The camera's orbit input, shared with SmoothFollow: x the yaw, y the height, rotationFactor the
/// yaw added to each preset view.
/// </summary>
public static class CameraRotation
{
	public static float x;
	public static float y;
	public static float rotationFactor;
}
