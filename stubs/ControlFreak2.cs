// Stand-ins for the input plug-in ControlFreak2 (CF2Input, the touch rig, the button sprite
// animator), the weapon trail plug-in (Xft.XWeaponTrail), the effects demo's CFX_Demo_Translate and
// the tween library's namespace DG.Tweening, which the scripts only import. The host sets the
// pointer position and the active rig.
using UnityEngine;

namespace ControlFreak2
{
    public static class CF2Input
    {
        public static Vector3 mousePosition;
        public static InputRig activeRig;
    }

    public class InputRig : MonoBehaviour { }

    public class TouchButtonSpriteAnimator : MonoBehaviour
    {
        public class SpriteConfig
        {
            public float scale = 1f;
        }

        public SpriteConfig spritePressed = new SpriteConfig();
        public Sprite sprite;

        public void SetSprite(Sprite sprite) { this.sprite = sprite; }
    }
}

namespace Xft
{
    /// <summary>A trail shows while its object is active.</summary>
    public class XWeaponTrail : MonoBehaviour
    {
        public void Activate() { gameObject.SetActive(true); }
        public void Deactivate() { gameObject.SetActive(false); }
    }
}

public class CFX_Demo_Translate : MonoBehaviour { }

namespace DG.Tweening
{
    public static class DOTween { }
}
