namespace Assets.script.Input_Control
{
    /// <summary>
    /// 画面上の仮想キーの入力値（UI_ButtonPickUp_Virtualkey が書き込む）
    /// </summary>
    public static class VirtualKeyInput
    {
        /// <summary>
        /// PadKeyInput adds these to the real axes and clamps the sums to -1 to 1.
        /// </summary>
        public static float VirtualVKey { get; set; } = 0f;   //上下
        public static float VirtualHKey { get; set; } = 0f;   //左右
    }
}
