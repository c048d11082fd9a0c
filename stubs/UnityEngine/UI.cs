// Stand-in for the uGUI package's ScrollRect (namespace UnityEngine.UI): it holds its content,
// movement type and scroll position. Nothing is drawn and it takes no input.
namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : MonoBehaviour
    {
        public enum MovementType { Unrestricted, Elastic, Clamped }

        public RectTransform content;
        public MovementType movementType = MovementType.Elastic;
        public Vector2 normalizedPosition;
    }
}
