using UnityEngine;
using MagicTV.globals.events;

namespace MagicTV.processes
{
    /// <summary>
    /// The app's main process.
    /// </summary>
    public class MagicTVProcess : MonoBehaviour
    {
        void Start()
        {
            // Liga os eventos de resume, pause e awake do dispositivo ao DeviceEvents.
            AppRootEvents.prepare(this);
        }
    }
}
