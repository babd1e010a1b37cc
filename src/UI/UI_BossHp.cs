using UnityEngine;
using UnityEngine.UI;

namespace Assets.script.UI
{
    /// <summary>
    /// Slider bound to one creature's HP ratio and updated every frame.
    /// </summary>
    public class UI_BossHp : MonoBehaviour
    {
        [SerializeField] [Tooltip("対応ボス")]
        Creture creChar;

        Slider insSlider;

        // Use this for initialization
        void Start()
        {
            insSlider = GetComponent<Slider>();
        }

        // Update is called once per frame
        void Update()
        {
            // MaxHp of 0 gives NaN or infinity.
            insSlider.value = ((float)creChar.NowHp /creChar.MaxHp);
        }
    }
}
