// Stand-in for the renderer's grayscale image effect: a component to switch on and off, drawing nothing.
public class GrayscaleEffect : UnityEngine.MonoBehaviour
{
}
