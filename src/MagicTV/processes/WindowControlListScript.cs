using UnityEngine;
using MagicTV.gui;

namespace MagicTV.processes
{
    /// <summary>
    /// Holds the app's windows. The constructor makes this the shared instance.
    /// </summary>
    public class WindowControlListScript : MonoBehaviour
    {
        public static WindowControlListScript Instance;

        public WindowInAppGUI WindowInAppGUI;
        public WindowInstructions WindowInstructions;

        public WindowControlListScript()
        {
            Instance = this;
        }
    }
}
