/*
 * Health bar with a lagging fill. Update calls ChangeBlood whenever blood or bloodMax differs from
 * the cached pair. ChangeBlood moves lerpBlood toward blood with SmoothDamp and draws that lagging
 * value as fillAmount. It also sets the shader's "_Limit" for the target. Once the lag is within
 * grading of the target, it commits the caches and the calls stop. Values above bloodMax wrap by
 * modulo, so the fill shows the remainder of one bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class TotalBloodProgressBar : MonoBehaviour
{
    public float TweenSpeed;

    float blood_cache;
    float bloodMax_cache;


    public Image HPBarUp;

    [HideInInspector]
    public float blood { get; set; }
    [HideInInspector]
    public float bloodMax { get; set; }

    float lerpBlood;
    Material bloodMaterial;
    float fillPercent;
    
    bool lockBloodBar;
    //血条方向
    int direction;

    void Update()
    {
        if (blood != blood_cache || bloodMax != bloodMax_cache)
        {
            ChangeBlood();
        }
    }

    private float currentVelocity;
    //平滑度
    float grading=1;
    void ChangeBlood()
    {
        if (bloodMax_cache == 0)
        {
            // With a cached maximum of 0, the cached ratio becomes 0, so any positive blood counts
            // as an increase.
            bloodMax_cache = float.PositiveInfinity;
        }

        // Example: lerpBlood 30 with bloodMax 100 draws 0.3 while the value still lags behind.
        fillPercent = lerpBlood / bloodMax;

        if (blood / bloodMax > blood_cache / bloodMax_cache)
        {
            //滞后血量是最大血量的倍数
            if (lerpBlood%bloodMax==0)
            {
                if (blood==bloodMax)
                {
                    fillPercent = 0;                
                }
                else
                {
                    fillPercent = 1;
                }               
            }

            // On an increase, the limit goes to the edge that matches the direction, so it does
            // not cut the rising fill.
            if (direction > 0)
            {
                HPBarUp.material.SetFloat("_Limit", 0);
            }
            else
            {
                HPBarUp.material.SetFloat("_Limit", 1);
            }
        }
        else
        {
            float temp = blood / bloodMax;

            //满血
            if (blood % bloodMax == 0&&blood!=0)
                temp =1;
            if (lerpBlood % bloodMax == 0&&lerpBlood!=0)
                fillPercent =1;
            if (direction > 0)
            {
                // A positive direction inverts the limit: temp 0.3 becomes 0.7.
                HPBarUp.material.SetFloat("_Limit", 1 - temp);                
            }
            else
            {
                HPBarUp.material.SetFloat("_Limit", temp);                
            }              
        }

        lerpBlood = Mathf.SmoothDamp(lerpBlood, blood, ref currentVelocity, TweenSpeed);
        HPBarUp.fillAmount = fillPercent;
        // Example: grading 1, lerpBlood 49.6, target 50 snaps to 50, commits the caches and draws
        // (50 % 100) / 100 = 0.5.
        if (Mathf.Abs(lerpBlood - blood) < grading)
        {
            lerpBlood = blood;
            blood_cache = blood;
            bloodMax_cache = bloodMax;
            fillPercent = ((lerpBlood % bloodMax) / bloodMax);           
            if (lerpBlood % bloodMax == 0&&lerpBlood!=0)
                fillPercent = 1;
            HPBarUp.fillAmount = fillPercent;
        }

        //返回了新血量至少一次
        if (blood_cache > 0)
            lockBloodBar = true;

        //当前是新的血量，血为0，但锁定过血量，需要复原
        if (blood_cache == 0 && blood > 0 && lockBloodBar)
        {
            HPBarUp.fillAmount = 0;
            lockBloodBar = false;
        }
    }

    float GetFGPercent()
    {
        if ((lerpBlood) % bloodMax != 0)
            return (lerpBlood) % bloodMax / bloodMax;
        return 1;
    }

    public void Init(float blood, float bloodMax,int direcion)
    {
        direction = direcion;
        this.blood = blood;
        this.bloodMax = bloodMax;
        lerpBlood = blood;
        blood_cache = blood;
        bloodMax_cache = bloodMax;
        // Each call builds a new material from the ProgressBar shader.
        bloodMaterial = new Material(Shader.Find("ZendaRa/ProgressBar"));
        // Each bar draws with its own material, so two bars never share limit and direction.
        HPBarUp.material = bloodMaterial;
        HPBarUp.material.SetFloat("_Limit", 1);
        HPBarUp.material.SetFloat("_Direcion", direcion);
        // The caches already match and lerpBlood equals blood, so this call draws the starting
        // fill and snaps at once.
        ChangeBlood();
    }

}
