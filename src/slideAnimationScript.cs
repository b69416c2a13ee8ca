/*
 * Slides the shop, upgrade and option panels in and out by playing named clips on this object's
 * Animation. The open flags are static, so every instance shares them. A panel opens only when
 * none of the three is open, and its own button closes it again; pressing another panel's button
 * while one is open does nothing.
 */
using UnityEngine;

public class slideAnimationScript : MonoBehaviour
{
    private Animation anim;
    private static bool shopMenuOpen = false;
    private static bool upgradeMenuOpen = false;
    private static bool infoMenuOpen = false;
    private static bool optionMenuOpen = false;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animation>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// These two methods play their clips without reading or changing the open flags.
    /// </summary>
    public void startAnim() {
        anim.Play("infoAnimation");
    }

    public void backAnimation()
    {
        anim.Play("shopAnimation");
    }

    public void openShop() { 
        if(!shopMenuOpen && !optionMenuOpen && !upgradeMenuOpen)
        {
            anim.Play("openShopAnim");
            shopMenuOpen = true;
        }
        else if (shopMenuOpen == true)
        {
            anim.Play("closeShop");
            shopMenuOpen = false;
        }
    }

    public void openUpgradeMenu() {
   
        if (!upgradeMenuOpen && !shopMenuOpen && !optionMenuOpen)
        {
            anim.Play("openUpgradeMenu");
            upgradeMenuOpen = true;
        }
        else if (upgradeMenuOpen == true)
        {
            anim.Play("closeUpgradeMenu");
            upgradeMenuOpen = false;
        }
    }

    public void openOptionMenu()
    {
        if (!upgradeMenuOpen && !shopMenuOpen && !optionMenuOpen)
        {
            anim.Play("IAPSlide");
            optionMenuOpen = true;
        }
        else if (optionMenuOpen == true)
        {
            anim.Play("IAPSlideClose");
            optionMenuOpen = false;
        }
    }
}
