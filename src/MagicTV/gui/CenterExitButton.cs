using UnityEngine;
using System.Collections;
using MagicTV.processes;

namespace MagicTV.gui
{

    public class CenterExitButton : MonoBehaviour
    {

        /// <summary>
        /// Seconds the center button stays visible after a qualifying tap.
        /// </summary>
        const float delay = 2.0f;

        public GameObject buttonCenter;
        public GameObject buttonOriginExit;
        // Use this for initialization
        void Start()
        {
        }

        /// <summary>
        /// Runs every frame after Update, so the center button hides as soon as tracking starts,
        /// even before the timer ends.
        /// </summary>
        void LateUpdate()
        {
            if (PresentationController.tracking == true)
            {
                buttonCenter.SetActive(false);
            }
        }

        void Update()
        {
            // Permite que o botão  do centro seja clicavel apenas onde o botão RenderOriginExit for desabilitado, o qual tem uma janela específica para acontecer
            if (Input.GetMouseButtonDown(0) && InApp.InAppActorAbstract.centerExit == true)
            {
                // GameObject.Find only sees active objects, so an inactive WindowInAppPopUp does
                // not block the button.
                if (!GameObject.Find("WindowInAppPopUp") && PresentationController.tracking == false && PresentationController.checkTracking == true)
                {
                    buttonCenter.SetActive(true);
                    buttonOriginExit.SetActive(false);
                    // Each qualifying tap restarts the timer, so the button stays for the full delay
                    // after the last tap.
                    StopAllCoroutines();
                    StartCoroutine(Delay());
                }
            }
        }

        IEnumerator Delay()
        {
            yield return new WaitForSeconds(delay);
            // Only the center button is hidden here; buttonOriginExit stays inactive.
            buttonCenter.SetActive(false);
        }
    }
}
