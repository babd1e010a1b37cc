/*
 * Base for cursor-driven components: Unity's Awake, Start and Update and the public OnCursolEnter,
 * OnCursolExit and OnCursolClick entry points each forward to a matching protected virtual hook,
 * so subclasses override the hooks instead of the Unity messages.
 */
using UnityEngine;

namespace Assets.script.Tool
{
    public class InputBase : MonoBehaviour
    {
        protected virtual void CursolClickProc()
        {

        }

        protected virtual void CursolExitProc()
        {

        }

        protected virtual void CursolEnterProc()
        {

        }

        protected virtual void UpdateProc()
        {

        }

        protected virtual void StartProc()
        {

        }

        /// <summary>
        /// Every hook is empty here, so an override may call base without side effects.
        /// </summary>
        protected virtual void AwakeProc()
        {

        }

        private void Awake()
        {
            AwakeProc();
        }

        private void Start()
        {
            StartProc();
        }
        private void Update()
        {
            UpdateProc();
        }
        public void OnCursolEnter()
        {
            CursolEnterProc();
        }

        public void OnCursolExit()
        {
            CursolExitProc();
        }

        public void OnCursolClick()
        {
            CursolClickProc();
        }
    }
}
