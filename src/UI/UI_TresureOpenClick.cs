/*
 * A button under the treasure window: Start finds UI_TresureGetProc on its parent, and a click
 * sets that component's click flag, which it treats like a confirm press.
 */
using Assets.script.UI_ButtonControl;
using UnityEngine;

namespace Assets.script.UI
{
    public class UI_TresureOpenClick : UI_ButtonBase
    {
        private UI_TresureGetProc insTresureGet;
        protected override void StartProc()
        {
            base.StartProc();
            insTresureGet = transform.parent.GetComponent<UI_TresureGetProc>();
        }
        protected override void CursolClickProc()
        {
            base.CursolClickProc();
            insTresureGet.SetMouseClickNext = true;
        }

    }
}
