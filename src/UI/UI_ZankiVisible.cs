/*
 * Shows the listed objects only while g_GameState is GO and hides them in every other state,
 * checking the state each frame and acting only when it changes.
 */
using static Assets.script.Common;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.UI
{
    public class UI_ZankiVisible : MonoBehaviour
    {
        /// <summary>
        /// MAX makes the first Update apply the current state, unless the state is itself MAX.
        /// </summary>
        GAME_STATE oldGameState = GAME_STATE.MAX;

        /// <summary>残機表示UI</summary>
        [SerializeField, Tooltip("残機表示UI")]
        private List<GameObject> lstZankiObj = new List<GameObject>();
        private void Awake()
        {
            // Hidden from Awake so they do not appear before the first state check.
            foreach (GameObject objWrk in lstZankiObj)
            {
                objWrk.SetActive(false);
            }
        }
        void Update()
        {
            if (oldGameState!=g_GameState)
            {
                if (g_GameState==GAME_STATE.GO)
                {
                    foreach (GameObject objWrk in lstZankiObj)
                    {
                        objWrk.SetActive(true);
                    }
                }
                else
                {
                    foreach (GameObject objWrk in lstZankiObj)
                    {
                        objWrk.SetActive(false);
                    }
                }
                oldGameState = g_GameState;
            }
        }
    }
}
