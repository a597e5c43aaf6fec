/// <summary>
/// Divides screen height by 1024 as a float; a 768-pixel-high screen gives 0.75.
/// </summary>
public static class StuntsScreen
{   
    public static float GetXFactor() { return UnityEngine.Screen.height/1024.0f; }
}
