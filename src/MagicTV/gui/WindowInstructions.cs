using UnityEngine;

namespace MagicTV.gui
{
    /// <summary>
    /// Instructions window.
    /// </summary>
    public class WindowInstructions : MonoBehaviour
    {
        public System.Action onShow;
    }
}
