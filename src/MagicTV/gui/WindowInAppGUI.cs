using UnityEngine;

namespace MagicTV.gui
{
    /// <summary>
    /// Window of an open in-app.
    /// </summary>
    public class WindowInAppGUI : MonoBehaviour
    {
        public System.Action onClickCamera;
    }
}
